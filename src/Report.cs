/*
 * Sends error reports to Unity's Debug.Log.
 */
using UnityEngine;

public class Report {
    public Report() {

    }

    public static void ReportError(string content) {
        Debug.Log (content);
    }
}
