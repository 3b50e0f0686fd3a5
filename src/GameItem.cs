/// <summary>
/// Describes one game entry whose properties each read and write a private backing field with no
/// checks, so any value is stored and returned unchanged, including null strings, negative Id or
/// Cost, and any Locked state.
/// </summary>
public class GameItem
{
    
    
    private string _urlGame;
    public string UrlGame
    {
        get { return _urlGame; }
        set { this._urlGame = value; }
    }
    private string _nameIco;
    public string NameIco
    {
        get { return _nameIco; }
        set { this._nameIco = value; }
    }
    private int _id;
    public int Id
    {
        get { return _id; }
        set { _id = value; }
    }
    private bool _locked;
    public bool Locked
    {
        get { return _locked; }
        set { this._locked = value; }
    }
    private int _cost;
    public int Cost
    {
        get { return _cost; }
        set { _cost = value; }
    }
}
