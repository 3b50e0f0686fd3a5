// Stand-in for the OneSignal push plug-in: types only, for INotificationHandler's signature.
public class OneSignal
{
    public class eaWDSyu
    {
    }
}
