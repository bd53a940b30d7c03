/// <summary>
/// Reuses Tile42's collision and slam checks unchanged, reporting ID 388.
/// </summary>
public class Tile388 : Tile42
{
	public override int GetTileID()
	{
		return 388;
	}
}
