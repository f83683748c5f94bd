/// <summary>
/// Where BenchSpreadSheetReporter sends its mail: an SMTP server on this machine by default.
/// </summary>
public static class BenchMailSetting {
    public static string host = "127.0.0.1";
    public static int port = 587;
}
