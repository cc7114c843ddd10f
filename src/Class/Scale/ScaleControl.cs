namespace RenlaNex.Class.Scale
{
    public static class ScaleControl
    {
        public enum en_IndicatorName { A, B, C, D, E, F, G, H }
        public static string[] parcala = new string[19];
        public static bool bool_unStable;
        public static string pointer = "0.00";
        public static double daraAgirlik;
        public static void gosterge(string frame) { }
        public static void SqlWrite(string[] data, bool b) { }
        public static void PointerKoy(int decimals) { }
        public static string textConvert(string value, string mode) { return value; }
        public static void Question_Control_BotTopLimit(string id) { }
    }
}
