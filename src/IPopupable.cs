/*
 * A popup that tells its listeners when it is shown and hidden.
 */
public interface IPopupable {
	event EventHandler onShowPopup;
	event EventHandler onHidePopup;
}
