/// <summary>
/// Overrides only the ID, reporting 4118, and inherits all other behaviour from Tile.
/// </summary>
public class Tile4118 : Tile
{
	public override int GetTileID()
	{
		return 4118;
	}
}
