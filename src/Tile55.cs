/// <summary>
/// Reuses Tile4's behaviour unchanged and only reports tile ID 55.
/// </summary>
public class Tile55 : Tile4
{
    public override int GetTileID()
    {
        return 55;
    }

}
