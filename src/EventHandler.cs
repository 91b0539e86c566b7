/*
 * The parameterless callback that the HUD and menu buttons, popups and health events raise.
 */
public delegate void EventHandler();
