using System.Runtime.InteropServices;
using UnityEngine;

/// Exposes the iOS-only "play movie at URL or filename" native call.
public class EtceteraTwoBinding
{
	/// <summary>
	/// "__Internal" resolves to native code statically linked into the iOS app, so the symbol
	/// exists only there.
	/// </summary>
	[DllImport("__Internal")]
	private static extern void _etceteraTwoPlayMovie(string urlOrFilename, bool showControls, bool supportLandscape, bool supportPortrait);

	public static void playMovie(string urlOrFilename, bool showControls, bool supportLandscape, bool supportPortrait)
	{
		// Native bridge is iOS-only; on every other platform the call is a no-op.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
			_etceteraTwoPlayMovie(urlOrFilename, showControls, supportLandscape, supportPortrait);
	}
}
