/// <summary>
/// One level of the level list.
/// </summary>
public class LevelInfo
{
}
