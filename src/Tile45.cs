/// <summary>
/// Overrides only the ID, reporting 45; everything else comes from Tile.
/// </summary>
public class Tile45 : Tile
{
	public override int GetTileID()
	{
		return 45;
	}
}
