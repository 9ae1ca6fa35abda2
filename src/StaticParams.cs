/// <summary>
/// Settings from the remote config that more than one scene reads; set by JSonserial.
/// </summary>
public static class StaticParams {
	public static int interval;
	public static int analistyc;
}
