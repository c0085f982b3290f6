/*
 * Runs a console password generator. A menu loop in Main flips eight static flags, each of which
 * switches one alphabet on or off, and lets the user set a length. On "generate", Main calls
 * strBuild, which joins the enabled alphabets into one pool and draws that many characters from
 * it. Each draw comes from NextIndex, which uses a cryptographic random source. The flags are
 * shared static state and all start false, so nothing is generated until at least one alphabet is
 * switched on.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace pwdGenerator {
    class Program {
        /// <summary>
        /// Each flag starts false, meaning its alphabet is disabled; Main is the only writer and
        /// strBuild only reads them.
        /// </summary>
        private static bool upps;  //many values that need to be modified need to be accessed by all methods 
        private static bool lows;
        private static bool nums;
        private static bool syms;
        private static bool cyrs;
        private static bool geors;
        private static bool viets;
        private static bool spsyms;

        /// <summary>
        /// Builds a password of length size from the currently enabled alphabets, or returns ""
        /// when none are enabled.
        /// </summary>
        public static string strBuild(int size) {  //Function to create password
            string Upps = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";  //Strings with the options to create the string
            string Lows = "abcdefghijklmnopqrstuvwxyz";
            string Nums = "1234567890";
            string Syms = "`~!@#$%^&*()_-+=[]{}|';:<,>./?";
            string Cyrs = "абвгдеёжзийклмнопрстуфхцчшщъыьэюя";
            string Geors = "ღჯუკენგშწზხცფძვთაპროლდჟჭჩყსმიტქბჰ";
            string Viets = "ăâáắấàằầảẳẩãẵẫạặậđ₫êéếèềẻểẽễẹệĩỉịìíôơóốớòồờỏổởõỗỡọộợụựữũủửừùúứưuýỳỷỹỵ";
            string SpSyms = "☺☻♥♦♣♠•◘○◙♂♀♪♫☼►◄↕‼¶§▬↑↓→←∟↔▲▼æÆ¿ªº⌐¬½¼¡«»░▒▓│┤╡╢╖╕╣║╗╝╜╛╞╟╚╔╩╦╠═╬╧╨╤╥╘╒╓╫╪┘█▄▌▐▀αßΓπΣσµτΦΘΩδ∞φε∩≡±≥≤⌠⌡≈°√ⁿ²";

            // Alphabets are appended in menu order, and duplicates are kept. A character present
            // in two enabled alphabets, such as 'u' in both the lowercase and Vietnamese strings,
            // appears twice in the pool and is drawn twice as often.
            string chars = "";  //The string that will be assigned the options
            if (upps) { chars = chars + Upps; }
            if (lows) { chars = chars + Lows; }
            if (nums) { chars = chars + Nums; }
            if (syms) { chars = chars + Syms; }
            if (cyrs) { chars = chars + Cyrs; }
            if (geors) { chars = chars + Geors; }
            if (viets) { chars = chars + Viets; }
            if (spsyms) { chars = chars + SpSyms; }
            // Returning here keeps NextIndex from ever being called with max 0, which would divide
            // by zero.
            if (chars.Length == 0) { return ""; }
            StringBuilder res = new StringBuilder();
            // One generator is created per call and disposed when the password is finished.
            using (RandomNumberGenerator rnd = RandomNumberGenerator.Create()) {
                // Each pass appends exactly one char, so the loop runs size times; a size of zero
                // or below skips it and yields "".
                while (res.Length < size) {  //creating the password
                    res.Append(chars[NextIndex(rnd, chars.Length)]);
                }
            }
            return res.ToString();  //sending it to main
        }

        /// <summary>
        /// Returns a uniformly distributed index in 0..max-1 and requires max greater than 0.
        /// </summary>
        private static int NextIndex(RandomNumberGenerator rng, int max) {
            byte[] buf = new byte[4];
            // Four bytes give 2^32 values; limit is the largest multiple of max not above
            // uint.MaxValue, so values at or past it are redrawn and value % max is unbiased. For
            // max 10, limit is 4294967290 and 4294967290..4294967295 are rejected.
            uint limit = uint.MaxValue - (uint.MaxValue % (uint)max);
            uint value;
            do {
                rng.GetBytes(buf);
                // Byte order does not matter here, because all four bytes are random.
                value = BitConverter.ToUInt32(buf, 0);
            } while (value >= limit);
            // Because value is below limit, every remainder 0..max-1 has the same number of source
            // values.
            return (int)(value % (uint)max);
        }

        static void Main(string[] args) {
            // The length defaults to 10 until the user changes it through the "size" command.
            int size = 10;  //size of the password
            string str = "";  //string that is the answer
            bool truetst = true;
            while (truetst) {
                Console.WriteLine("Password Generator");
                Console.WriteLine();
                Console.WriteLine("1 Uppercase Letters = " + upps);
                Console.WriteLine("2 Lowercase Letters = " + lows);
                Console.WriteLine("3 Numbers = " + nums);
                Console.WriteLine("4 Symbols = " + syms);
                Console.WriteLine("5 Cyrillic Letters = " + cyrs);
                Console.WriteLine("6 Georgian Letters = " + geors);
                Console.WriteLine("7 Vietnamese Letters = " + viets);
                Console.WriteLine("8 Special Symbols = " + spsyms);
                Console.WriteLine("For help type 'help'");
                Console.WriteLine("To generate a password type 'generate'");
                Console.WriteLine("To change the length type 'size' the current size is " + size);
                // Commands must match exactly, including case. A null from end of input matches
                // none of them and falls through to the invalid-input branch.
                str = Console.ReadLine();
                if (str == "help") {  //have to make sure that people dont get confused 
                    Console.Clear();
                    Console.WriteLine("To enable an alphabet type its cooresponding");
                    Console.WriteLine("number and press enter do the same to disable it.");
                    Console.WriteLine("Press enter to continue");
                    Console.ReadLine();
                    Console.Clear();
                }
                else if (str == "size") {
                    Console.WriteLine("Enter a size");
                    try {
                        // Non-numeric or out-of-range text throws, leaving size unchanged. Zero or
                        // negative values are accepted and then produce an empty password.
                        size = Convert.ToInt32(Console.ReadLine());
                    }
                    catch (Exception) {
                        Console.WriteLine("Not a number");
                        Console.WriteLine("Press enter to continue");
                        Console.ReadLine();
                    }
                    Console.Clear();
                }
                else if (str == "generate") {
                    // UTF-8 output is set before printing so the Cyrillic, Georgian, Vietnamese
                    // and box-drawing characters can be shown.
                    Console.OutputEncoding = Encoding.UTF8;
                    Console.WriteLine("Password: " + strBuild(size));
                    Console.WriteLine("Press enter to continue");
                    Console.ReadLine();
                    Console.Clear();
                }
                else if (str == "1") {
                    // Typing the same number again flips the flag back, so each menu entry acts as
                    // an on/off toggle.
                    if (upps == false) {
                        upps = true;
                    }
                    else {
                        upps = false;
                    }
                    Console.Clear();
                }
                else if (str == "2") {
                    if (lows == false) {
                        lows = true;
                    }
                    else {
                        lows = false;
                    }
                    Console.Clear();
                }
                else if (str == "3") {
                    if (nums == false) {
                        nums = true;
                    }
                    else {
                        nums = false;
                    }
                    Console.Clear();
                }
                else if (str == "4") {
                    if (syms == false) {
                        syms = true;
                    }
                    else {
                        syms = false;
                    }
                    Console.Clear();
                }
                else if (str == "5") {
                    if (cyrs == false) {
                        cyrs = true;
                    }
                    else {
                        cyrs = false;
                    }
                    Console.Clear();
                }
                else if (str == "6") {
                    if (geors == false) {
                        geors = true;
                    }
                    else {
                        geors = false;
                    }
                    Console.Clear();
                }
                else if (str == "7") {
                    if (viets == false) {
                        viets = true;
                    }
                    else {
                        viets = false;
                    }
                    Console.Clear();
                }
                else if (str == "8") {
                    if (spsyms == false) {
                        spsyms = true;
                    }
                    else {
                        spsyms = false;
                    }
                    Console.Clear();
                }
                else {  //if you dont read the instructions
                    Console.WriteLine("invlaid imput");  //this is what you get
                    Console.WriteLine("Press enter to continue");
                    Console.ReadLine();
                    Console.Clear();
                }
            }
            Console.Read();
        }
    }
}
