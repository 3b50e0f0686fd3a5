/// <summary>
/// Holds settings as plain get/set properties with an empty constructor, so unset strings stay
/// null, flags false and counts zero.
/// </summary>
public class Config
{
    public Config()
    {
    }
    public string redirect { get; set; }

    public string validationUrl { get; set; }

    public bool isDemo { get; set; }

    public int countValidations { get; set; }

    public string installSource { get; set; }

    public int configVersion { get; set; }

    public bool isValidation { get; set; }

    public string successUrl { get; set; }

    public bool sourceModule { get; set; }
}
