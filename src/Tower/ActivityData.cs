/*
 * Holds an activity's key and its state, which is -1 by default.
 */
namespace Tower {
    public class ActivityData{
        public int state = -1;
        public string key = string.Empty;
    }
}
