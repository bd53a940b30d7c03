/// <summary>
/// Inherits all of Tile35's behaviour, changing only the reported ID to 4112.
/// </summary>
public class Tile4112 : Tile35
{
	public override int GetTileID()
	{
		return 4112;
	}
}
