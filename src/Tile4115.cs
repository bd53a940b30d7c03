/// <summary>
/// Overrides only the ID, reporting 4115, and inherits all other behaviour from Tile.
/// </summary>
public class Tile4115 : Tile
{
	public override int GetTileID()
	{
		return 4115;
	}
}
