/*
 * An armor perk that PlayerArmor switches on while it has armor and off when it runs out.
 */
public interface IPlayerArmor {
	void EnableEffect ();
	void DisableEffect ();
}
