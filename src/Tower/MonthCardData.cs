/*
 * Holds a month card's id, received flag and timer text.
 */
using UnityEngine;

namespace Tower {
    public class MonthCardData {
        public int id = -1;
        public bool isReceive = false;
        public string timer = string.Empty;
    }
}
