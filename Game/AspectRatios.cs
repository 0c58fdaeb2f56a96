/*
 * Classifies the screen size: three exact pixel sizes first, then the width-to-height ratio
 * against five common ratios within fTolerance, else AspectOthers.
 */
using UnityEngine;

/// <summary>
/// Names the (landscape) screen's aspect ratio: three device sizes by their exact size, then the
/// common ratios.
/// </summary>
public static class AspectRatios
{
	/// <summary>
	/// Allowed ratio difference; for example 1366x768 gives 1.7786, within 0.01 of 16/9.
	/// </summary>
	const float fTolerance = 0.01f;

	public static AspectRatio GetAspectRatio()
	{
		int nWidth = Screen.width;
		int nHeight = Screen.height;

		// Exact sizes go first: 800x480 (1.667) matches no listed ratio and would otherwise be
		// AspectOthers.
		if (nWidth == 1280 && nHeight == 752)	return AspectRatio.AspectCustom1280x752;
		if (nWidth == 1024 && nHeight == 600)	return AspectRatio.AspectCustom1024x600;
		if (nWidth == 800 && nHeight == 480)	return AspectRatio.AspectCustom800x480;

		// A zero height gives infinity or NaN, which passes no check and returns AspectOthers.
		float fRatio = (float)nWidth / nHeight;
		if (Mathf.Abs(fRatio - 4f / 3f) < fTolerance)	return AspectRatio.Aspect4by3;
		if (Mathf.Abs(fRatio - 5f / 4f) < fTolerance)	return AspectRatio.Aspect5by4;
		if (Mathf.Abs(fRatio - 16f / 9f) < fTolerance)	return AspectRatio.Aspect16by9;
		if (Mathf.Abs(fRatio - 16f / 10f) < fTolerance)	return AspectRatio.Aspect16by10;
		if (Mathf.Abs(fRatio - 3f / 2f) < fTolerance)	return AspectRatio.Aspect3by2;
		return AspectRatio.AspectOthers;
	}
}
