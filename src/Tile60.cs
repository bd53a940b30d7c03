/// <summary>
/// Reuses Tile9's behaviour unchanged and only reports tile ID 60.
/// </summary>
public class Tile60 : Tile9
{
    public override int GetTileID()
    {
        return 60;
    }
}
