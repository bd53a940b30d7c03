/// <summary>
/// Overrides only the ID, reporting 37, and inherits all other behaviour.
/// </summary>
public class Tile37 : Tile
{
	public override int GetTileID()
	{
		return 37;
	}
}
