/// <summary>
/// Reuses Tile38's slam test past 40 percent of the width, reporting ID 391.
/// </summary>
public class Tile391 : Tile38
{
	public override int GetTileID()
	{
		return 391;
	}
}
