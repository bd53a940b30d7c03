/// <summary>
/// Same slam test as Tile4026, below a quarter height above the centre, reporting ID 4032.
/// </summary>
public class Tile4032 : Tile4026
{
	public override int GetTileID()
	{
		return 4032;
	}
}
