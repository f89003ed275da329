/*
 * Value type grouping an OS, a version string, a date, changelogs and a URL.
 */
using System;

public struct VersionData
{
    public string OS;
    public string version;
    public DateTime date;
    public string changelogs;
    public string URL;
}
