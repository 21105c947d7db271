/*
 * Opens this app's market page, or a market search by company name.
 */
using UnityEngine;

public static class ElleBexUtils {
	public static void rateUsLink() {
		Application.OpenURL("market://details?id=" + Application.identifier);
	}

	public static void moreAppsLink() {
		Application.OpenURL("market://search?q=pub:" + Application.companyName);
	}
}
