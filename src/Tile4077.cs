/// <summary>
/// Inherits Tile4032's behaviour, and through it Tile4026's slam test, reporting ID 4077.
/// </summary>
public class Tile4077 : Tile4032
{
	public override int GetTileID()
	{
		return 4077;
	}
}
