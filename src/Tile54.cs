/// <summary>
/// Reuses Tile3's behaviour unchanged and only reports tile ID 54.
/// </summary>
public class Tile54 : Tile3
{
    public override int GetTileID()
    {
        return 54;
    }

}
