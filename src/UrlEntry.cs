/// <summary>
/// Holds a URL together with an integer field named random.
/// </summary>
public class UrlEntry
{
    public string url;
    public int random;
}
