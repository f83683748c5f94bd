using System;

/// <summary>
/// Where BenchSpreadSheetReporter sends its mail: the SMTP server of the setting REALIZE_BENCH_SMTP (host:port),
/// by default one on this machine, 127.0.0.1:587. The account it logs in with is the setting REALIZE_BENCH_SMTP_USER
/// (also the sender; by default bench-report@mail.example) with the password REALIZE_BENCH_SMTP_PASSWORD.
/// </summary>
public static class BenchMailSetting {
    static readonly string setting = Environment.GetEnvironmentVariable("REALIZE_BENCH_SMTP") ?? "127.0.0.1:587";
    public static string host = setting.Substring(0, setting.LastIndexOf(':'));
    public static int port = int.Parse(setting.Substring(setting.LastIndexOf(':') + 1));
    public static string account = Environment.GetEnvironmentVariable("REALIZE_BENCH_SMTP_USER") ?? "bench-report@mail.example";
    public static string password = Environment.GetEnvironmentVariable("REALIZE_BENCH_SMTP_PASSWORD");
}
