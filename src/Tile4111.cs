/// <summary>
/// Inherits all of Tile1's behaviour, changing only the reported ID to 4111.
/// </summary>
public class Tile4111 : Tile1
{
	public override int GetTileID()
	{
		return 4111;
	}
}
