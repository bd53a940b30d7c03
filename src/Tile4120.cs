/// <summary>
/// Overrides only the ID, reporting 4120, and inherits all other behaviour from Tile.
/// </summary>
public class Tile4120 : Tile
{
	public override int GetTileID()
	{
		return 4120;
	}
}
