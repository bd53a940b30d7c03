/// <summary>
/// Overrides only the ID, reporting 4119, and inherits all other behaviour from Tile.
/// </summary>
public class Tile4119 : Tile
{
	public override int GetTileID()
	{
		return 4119;
	}
}
