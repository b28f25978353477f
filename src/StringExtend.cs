/// <summary>
/// String helpers for config values.
/// </summary>
public static class StringExtend
{
    /// <summary>
    /// Splits on the separator and parses each part as an int. For example, "255+128+0" with '+'
    /// gives {255, 128, 0}; a part that is not a number throws.
    /// </summary>
    public static int[] SplitToNumberArr(string str, char separator)
    {
        string[] parts = str.Split(separator);
        int[] numbers = new int[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            numbers[i] = int.Parse(parts[i]);
        }
        return numbers;
    }
}
