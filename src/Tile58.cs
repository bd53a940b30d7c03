/// <summary>
/// Reuses Tile7's behaviour unchanged and only reports tile ID 58.
/// </summary>
public class Tile58 : Tile7
{
    public override int GetTileID()
    {
        return 58;
    }
}
