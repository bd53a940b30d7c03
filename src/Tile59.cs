/// <summary>
/// Reuses Tile8's behaviour unchanged and only reports tile ID 59.
/// </summary>
public class Tile59 : Tile8
{
    public override int GetTileID()
    {
        return 59;
    }
}
