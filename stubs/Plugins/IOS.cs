// Stand-ins for the iOS plug-ins that the Android build still names: the music player, where
// nothing is playing, and the store's product type, used as a type only.
public static class MediaPlayerBinding
{
	public static bool isiPodMusicPlaying() { return false; }
	public static bool mediaPlayerIsPlaying() { return false; }
}

public class StoreKitProduct { }
