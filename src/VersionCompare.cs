/*
 * Compares dotted version strings, and reduces them to integers, by splitting on dots and parsing
 * each part.
 */
using System;

public class VersionCompare
{

    /// <returns> v1 > v2 return 1; v1 == v2 return 0; v1 < v2 return -1 </returns>
    public static int CompareVersion(string v1, string v2) {

        // A null or empty version ranks below any non-empty one, and two empty versions are equal.
        if (String.IsNullOrEmpty(v2) && String.IsNullOrEmpty(v1))
        {
            return 0;
        }
        if( String.IsNullOrEmpty(v2) )
        {
            return 1;
        }
        if( String.IsNullOrEmpty(v1) )
        {
            return -1;
        }
        string[] arr1 = v1.Split('.');
        string[] arr2 = v2.Split('.');

        // Missing or non-numeric parts count as 0, so "1.2" equals "1.2.0" and "1.x" equals "1.0".
        // For "1.10" against "1.9", 10 > 9, so the result is 1.
        for (int i = 0; i < arr1.Length || i < arr2.Length; i++) {
            int ret1 = 0;
            int ret2 = 0;
            if (i < arr1.Length) int.TryParse(arr1[i], out ret1);
            if (i < arr2.Length) int.TryParse(arr2[i], out ret2);

            if (ret1 > ret2) {
                return 1;
            }

            if (ret1 < ret2) {
                return -1;
            }
        }

        return 0;
    }

    public static int ConvertToIntVersion(string ver)
    {
        if (string.IsNullOrEmpty(ver))
        {
            return 0;
        }

        string[] arr = ver.Split('.');
        int v = 0;
        // Parts are summed without weighting, so "1.2.3" and "3.2.1" both give 6.
        for (int i = 0; i < arr.Length; ++i)
        {
            int temp = 0;
            if (int.TryParse(arr[i], out temp))
            {
                v += temp;
            }
        }
        return v;
    }
}
