/*
 * Stand-in for the app store's billing plug-in. There is no store here: asked to restore
 * purchases, it always answers that nothing was bought.
 */
using System;

public static class Store {
	public static event Action restoreFinished;
	public static event Action<string> restoreFailed;

	public static void RestorePurchases () {
		if (restoreFailed != null) restoreFailed("no purchases to restore");
	}
}
