/// <summary>
/// Plain purchase entry whose Cost is a float and Value an int.
/// </summary>
public class PayItem
{
    public PayItem()
    {
    }
    public int Id { get; set; }

    public string PackName { get; set; }

    public float Cost { get; set; }

    public int Value { get; set; }
	
}
