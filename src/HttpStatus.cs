/// <summary>
/// Names three HTTP status codes; any other code has no named member.
/// </summary>
public enum HttpStatus
{
    OK = 200,
    ClientError = 400,
    ServerError = 500
}
