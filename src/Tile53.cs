/// <summary>
/// Reuses Tile2's behaviour unchanged and only reports tile ID 53.
/// </summary>
public class Tile53 : Tile2
{
    public override int GetTileID()
    {
        return 53;
    }

}
