/*
 * Holds two version strings as internal constants, with compiler warnings disabled around the
 * class.
 */
#pragma warning disable
internal class ProcessedByFody
{
    internal const string FodyVersion = "2.2.0";
    internal const string PropertyChanged = "2.1.4";
}
#pragma warning restore
