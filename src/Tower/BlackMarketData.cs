/*
 * Holds a black market item's id, bought flag and VIP limit.
 */
using UnityEngine;

namespace Tower {
    public class BlackMarketData {
        public int id = 0;
        public bool isBuy = false;
        public int vipLimit = 1;
    }
}
