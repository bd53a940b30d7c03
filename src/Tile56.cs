/// <summary>
/// Reuses Tile5's behaviour unchanged and only reports tile ID 56.
/// </summary>
public class Tile56 : Tile5
{
    public override int GetTileID()
    {
        return 56;
    }

}
