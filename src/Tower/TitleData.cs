/*
 * Holds a title's id and its past time as a string, "-1" by default.
 */
namespace Tower {
    public class TitleData {
        public int id = -1;
        public string pastTime = "-1";
    }
}
