/// <summary>
/// Process-wide static map from string keys to integer counts, null until assigned.
/// </summary>
internal class ElementRegistry
{
    internal static System.Collections.Generic.Dictionary<string, int> ElementCounts;
}
