/*
 * A clickable HUD or menu control: raises onClick and passes its enabled state through.
 */
public interface IControlClickable {
	event EventHandler onClick;
	void SetEnabled (bool value);
	bool GetEnabled ();
}
