/*
 * Holds descriptive processor data as settable properties. Most are plain strings passed through
 * unchanged, and the core and logical processor counts are integers. Only Family transforms its
 * input: its setter sends the value through ProcessorFamilyName, which parses it as an unsigned
 * 16-bit code and replaces it with a readable family name from a fixed switch table. The
 * constructor seeds the three cache size properties with a placeholder, and every other field
 * keeps its type default until a caller assigns it. No property reads or depends on another, so
 * they can be filled in any order.
 */
namespace SystemHWMonitor.DevicesInfo
{
    public class Processor
    {
        /// <summary>
        /// Stores the already translated family name, never the raw code. It stays null until
        /// Family is first assigned, because the constructor does not touch it.
        /// </summary>
        private string _family;
        /// <summary>
        /// Backing fields for the pass-through properties below. No setter checks, trims or
        /// converts its value, so whatever text or number a caller supplies is returned exactly as
        /// given.
        /// </summary>
        private string m_CurrentClockSpeed;
        private string m_CurrentVoltage;
        private string m_BusSpeed;
        private string m_Specification;
        private string m_Identifier;
        private string m_Manufacturer;
        /// <summary>
        /// Integer counts start at 0 rather than null, so a reader cannot tell an unset count from
        /// a reported zero.
        /// </summary>
        private int m_NumberOfCores;
        /// <summary>
        /// Nothing ties this to NumberOfCores, so a logical count lower than the core count is
        /// stored as given.
        /// </summary>
        private int m_NumberOfLogicalProcessors;
        private string m_Socket;
        /// <summary>
        /// The three cache size fields are the only ones given a starting value, through the
        /// constructor, so they read "Not set" instead of null until assigned.
        /// </summary>
        private string m_L1CacheSize;
        private string m_L2CacheSize;
        private string m_L3CacheSize;
        private string m_Architecture;

        /// <summary>
        /// Each accessor below is a direct get and set over its m_ field, with no validation and no
        /// change notification. Assigning null simply stores null.
        /// </summary>
        public string CurrentClockSpeed
        {
            get { return m_CurrentClockSpeed; }
            set { m_CurrentClockSpeed = value; }
        }

        public string CurrentVoltage
        {
            get { return m_CurrentVoltage; }
            set { m_CurrentVoltage = value; }
        }

        public string BusSpeed
        {
            get { return m_BusSpeed; }
            set { m_BusSpeed = value; }
        }

        public string Specification
        {
            get { return m_Specification; }
            set { m_Specification = value; }
        }

        public string Identifier
        {
            get { return m_Identifier; }
            set { m_Identifier = value; }
        }

        public string Manufacturer
        {
            get { return m_Manufacturer; }
            set { m_Manufacturer = value; }
        }

        public int NumberOfCores
        {
            get { return m_NumberOfCores; }
            set { m_NumberOfCores = value; }
        }

        public int NumberOfLogicalProcessors
        {
            get { return m_NumberOfLogicalProcessors; }
            set { m_NumberOfLogicalProcessors = value; }
        }

        public string Socket
        {
            get { return m_Socket; }
            set { m_Socket = value; }
        }

        public string L1CacheSize
        {
            get { return m_L1CacheSize; }
            set { m_L1CacheSize = value; }
        }

        public string L2CacheSize
        {
            get { return m_L2CacheSize; }
            set { m_L2CacheSize = value; }
        }

        public string L3CacheSize
        {
            get { return m_L3CacheSize; }
            set { m_L3CacheSize = value; }
        }

        public string Architecture
        {
            get { return m_Architecture; }
            set { m_Architecture = value; }
        }

        /// <summary>
        /// Seeds only the cache sizes. CurrentClockSpeed, Socket, Architecture and the other
        /// strings remain null. Family also stays null, because nothing here is routed through
        /// ProcessorFamilyName.
        /// </summary>
        public Processor()
        {
            // This is placeholder text, not a size, so code that parses cache sizes as numbers
            // must expect it on any level that was never assigned.
            L1CacheSize = "Not set";
            L2CacheSize = "Not set";
            L3CacheSize = "Not set";
        }

        /// <summary>
        /// Handling of processor family
        /// </summary>
        public string Family
        {
            // Returns the stored name rather than the code that went in, so after assigning "178"
            // the getter yields "Pentium 4".
            get
            {
                return _family;
            }
            set
            {
                // Every input is replaced by mapped text before storage, so the property does not
                // round-trip. Copying Family from one Processor to another through this setter
                // turns "Pentium 4" into "Can't read data", because a name does not parse as a
                // number.
                _family = ProcessorFamilyName(value);
            }
        }

        /// <summary>
        /// Maps a Win32_Processor family code to a readable processor family name
        /// </summary>
        private string ProcessorFamilyName(string family)
        {
            // Holds the parsed code. When parsing fails, TryParse sets it to 0, and no case label
            // matches 0.
            ushort f;
            // The Boolean result is ignored. Null, empty, non-numeric, negative or out-of-range
            // input such as "70000" all leave f at 0 and reach the default branch. The default
            // integer style accepts leading and trailing whitespace, so " 6 " still maps to
            // "Intel486™ Processor".
            ushort.TryParse(family, out f);
            // The switch reuses the family parameter as its result, and every branch, including
            // default, overwrites it, so the caller's original string is never returned. The
            // (ushort) casts only make each label match the type of f.
            switch (f)
            {
                // Codes 1 and 2 map to the literal words "Other" and "Unknown", which differ from
                // the "Can't read data" text used for unlisted codes and parse failures.
                case (ushort)1:
                    family = "Other";
                    break;
                case (ushort)2:
                    family = "Unknown";
                    break;
                case (ushort)3:
                    family = "8086";
                    break;
                case (ushort)4:
                    family = "80286";
                    break;
                case (ushort)5:
                    // Several names contain the ™ symbol, a non-ASCII character, so any output,
                    // storage or string comparison of Family text has to handle Unicode.
                    family = "Intel386™ Processor";
                    break;
                case (ushort)6:
                    family = "Intel486™ Processor";
                    break;
                case (ushort)7:
                    family = "8087";
                    break;
                case (ushort)8:
                    family = "80287";
                    break;
                case (ushort)9:
                    family = "80387";
                    break;
                case (ushort)10:
                    family = "80487";
                    break;
                case (ushort)11:
                    family = "Pentium Brand";
                    break;
                case (ushort)12:
                    family = "Pentium Pro";
                    break;
                case (ushort)13:
                    family = "Pentium II";
                    break;
                case (ushort)14:
                    family = "Pentium Processor with MMX™ Technology";
                    break;
                case (ushort)15:
                    family = "Celeron™";
                    break;
                case (ushort)16:
                    family = "Pentium II Xeon™";
                    break;
                case (ushort)17:
                    family = "Pentium III";
                    break;
                case (ushort)18:
                    family = "M1 Family";
                    break;
                case (ushort)19:
                    family = "M2 Family";
                    break;
                // Stacked labels share one body. These codes, like the later grouped ranges,
                // produce exactly what default produces, so a code in such a group reads the same
                // as a code with no label at all.
                case (ushort)20:
                case (ushort)21:
                case (ushort)22:
                case (ushort)23:
                    family = "Can't read data";
                    break;
                case (ushort)24:
                    family = "AMD Duron™ Processor Family";
                    break;
                case (ushort)25:
                    family = "K5 Family";
                    break;
                case (ushort)26:
                    family = "K6 Family";
                    break;
                case (ushort)27:
                    family = "K6-2";
                    break;
                case (ushort)28:
                    family = "K6-3";
                    break;
                case (ushort)29:
                    family = "AMD Athlon™ Processor Family";
                    break;
                case (ushort)30:
                    family = "AMD2900 Family";
                    break;
                case (ushort)31:
                    family = "K6-2+";
                    break;
                case (ushort)32:
                    family = "Power PC Family";
                    break;
                case (ushort)33:
                    family = "Power PC 601";
                    break;
                case (ushort)34:
                    family = "Power PC 603";
                    break;
                case (ushort)35:
                    family = "Power PC 603+";
                    break;
                case (ushort)36:
                    family = "Power PC 604";
                    break;
                case (ushort)37:
                    family = "Power PC 620";
                    break;
                case (ushort)38:
                    family = "Power PC X704";
                    break;
                case (ushort)39:
                    family = "Power PC 750";
                    break;
                case (ushort)40:
                case (ushort)41:
                case (ushort)42:
                case (ushort)43:
                case (ushort)44:
                case (ushort)45:
                case (ushort)46:
                case (ushort)47:
                    family = "Can't read data";
                    break;
                case (ushort)48:
                    family = "Alpha Family";
                    break;
                case (ushort)49:
                    family = "Alpha 21064";
                    break;
                case (ushort)50:
                    family = "Alpha 21066";
                    break;
                case (ushort)51:
                    family = "Alpha 21164";
                    break;
                case (ushort)52:
                    family = "Alpha 21164PC";
                    break;
                case (ushort)53:
                    family = "Alpha 21164a";
                    break;
                case (ushort)54:
                    family = "Alpha 21264";
                    break;
                case (ushort)55:
                    family = "Alpha 21364";
                    break;
                case (ushort)56:
                case (ushort)57:
                case (ushort)58:
                case (ushort)59:
                case (ushort)60:
                case (ushort)61:
                case (ushort)62:
                case (ushort)63:
                    family = "Can't read data";
                    break;
                case (ushort)64:
                    family = "MIPS Family";
                    break;
                case (ushort)65:
                    family = "MIPS R4000";
                    break;
                case (ushort)66:
                    family = "MIPS R4200";
                    break;
                case (ushort)67:
                    family = "MIPS R4400";
                    break;
                case (ushort)68:
                    family = "MIPS R4600";
                    break;
                case (ushort)69:
                    family = "MIPS R10000";
                    break;
                case (ushort)70:
                case (ushort)71:
                case (ushort)72:
                case (ushort)73:
                case (ushort)74:
                case (ushort)75:
                case (ushort)76:
                case (ushort)77:
                case (ushort)78:
                case (ushort)79:
                    family = "Can't read data";
                    break;
                case (ushort)80:
                    family = "SPARC Family";
                    break;
                case (ushort)81:
                    family = "SuperSPARC";
                    break;
                case (ushort)82:
                    family = "microSPARC II";
                    break;
                case (ushort)83:
                    family = "microSPARC IIep";
                    break;
                case (ushort)84:
                    family = "UltraSPARC";
                    break;
                case (ushort)85:
                    family = "UltraSPARC II";
                    break;
                case (ushort)86:
                    family = "UltraSPARC IIi";
                    break;
                case (ushort)87:
                    family = "UltraSPARC III";
                    break;
                case (ushort)88:
                    family = "UltraSPARC IIIi";
                    break;
                case (ushort)89:
                case (ushort)90:
                case (ushort)91:
                case (ushort)92:
                case (ushort)93:
                case (ushort)94:
                case (ushort)95:
                    family = "Can't read data";
                    break;
                case (ushort)96:
                    family = "68040";
                    break;
                case (ushort)97:
                    family = "68xxx Family";
                    break;
                case (ushort)98:
                    family = "68000";
                    break;
                case (ushort)99:
                    family = "68010";
                    break;
                case (ushort)100:
                    family = "68020";
                    break;
                case (ushort)101:
                    family = "68030";
                    break;
                case (ushort)102:
                case (ushort)103:
                case (ushort)104:
                case (ushort)105:
                case (ushort)106:
                case (ushort)107:
                case (ushort)108:
                case (ushort)109:
                case (ushort)110:
                case (ushort)111:
                    family = "Can't read data";
                    break;
                case (ushort)112:
                    family = "Hobbit Family";
                    break;
                case (ushort)113:
                case (ushort)114:
                case (ushort)115:
                case (ushort)116:
                case (ushort)117:
                case (ushort)118:
                case (ushort)119:
                    family = "Can't read data";
                    break;
                case (ushort)120:
                    family = "Crusoe™ TM5000 Family";
                    break;
                case (ushort)121:
                    family = "Crusoe™ TM3000 Family";
                    break;
                case (ushort)122:
                    family = "Efficeon™ TM8000 Family";
                    break;
                case (ushort)123:
                case (ushort)124:
                case (ushort)125:
                case (ushort)126:
                case (ushort)127:
                    family = "Can't read data";
                    break;
                case (ushort)128:
                    family = "Weitek";
                    break;
                case (ushort)129:
                    family = "Can't read data";
                    break;
                case (ushort)130:
                    family = "Itanium™ Processor";
                    break;
                case (ushort)131:
                    family = "AMD Athlon™ 64 Processor Family";
                    break;
                case (ushort)132:
                    family = "AMD Opteron™ Processor Family";
                    break;
                case (ushort)133:
                case (ushort)134:
                case (ushort)135:
                case (ushort)136:
                case (ushort)137:
                case (ushort)138:
                case (ushort)139:
                case (ushort)140:
                case (ushort)141:
                case (ushort)142:
                case (ushort)143:
                    family = "Can't read data";
                    break;
                case (ushort)144:
                    family = "PA-RISC Family";
                    break;
                case (ushort)145:
                    family = "PA-RISC 8500";
                    break;
                case (ushort)146:
                    family = "PA-RISC 8000";
                    break;
                case (ushort)147:
                    family = "PA-RISC 7300LC";
                    break;
                case (ushort)148:
                    family = "PA-RISC 7200";
                    break;
                case (ushort)149:
                    family = "PA-RISC 7100LC";
                    break;
                case (ushort)150:
                    family = "PA-RISC 7100";
                    break;
                // Numbering jumps here: 151 through 159 have no label and fall to default, while
                // 160 gets its own name.
                case (ushort)160:
                    family = "V30 Family";
                    break;
                // After 160 the next named code is 176, so 161 through 175 also fall to default.
                case (ushort)176:
                    family = "Pentium III Xeon™ Processor";
                    break;
                case (ushort)177:
                    family = "Pentium III Processor with Intel SpeedStep™ Technology";
                    break;
                case (ushort)178:
                    family = "Pentium 4";
                    break;
                case (ushort)179:
                    family = "Intel Xeon™";
                    break;
                case (ushort)180:
                    family = "AS400 Family";
                    break;
                case (ushort)181:
                    family = "Intel Xeon™ Processor MP";
                    break;
                case (ushort)182:
                    family = "AMD Athlon™ XP Family";
                    break;
                case (ushort)183:
                    family = "AMD Athlon™ MP Family";
                    break;
                case (ushort)184:
                    family = "Intel Itanium 2";
                    break;
                case (ushort)185:
                    family = "Intel Pentium M Processor";
                    break;
                case (ushort)186:
                case (ushort)187:
                case (ushort)188:
                case (ushort)189:
                    family = "Can't read data";
                    break;
                case (ushort)190:
                    family = "K7";
                    break;
                case (ushort)191:
                case (ushort)192:
                case (ushort)193:
                case (ushort)194:
                case (ushort)195:
                case (ushort)196:
                case (ushort)197:
                case (ushort)198:
                case (ushort)199:
                    family = "Can't read data";
                    break;
                case (ushort)200:
                    family = "IBM390 Family";
                    break;
                case (ushort)201:
                    family = "G4";
                    break;
                case (ushort)202:
                    family = "G5";
                    break;
                case (ushort)203:
                    family = "G6";
                    break;
                case (ushort)204:
                    family = "z/Architecture Base";
                    break;
                case (ushort)205:
                case (ushort)206:
                case (ushort)207:
                case (ushort)208:
                case (ushort)209:
                case (ushort)210:
                case (ushort)211:
                case (ushort)212:
                case (ushort)213:
                case (ushort)214:
                case (ushort)215:
                case (ushort)216:
                case (ushort)217:
                case (ushort)218:
                case (ushort)219:
                case (ushort)220:
                case (ushort)221:
                case (ushort)222:
                case (ushort)223:
                case (ushort)224:
                case (ushort)225:
                case (ushort)226:
                case (ushort)227:
                case (ushort)228:
                case (ushort)229:
                case (ushort)230:
                case (ushort)231:
                case (ushort)232:
                case (ushort)233:
                case (ushort)234:
                case (ushort)235:
                case (ushort)236:
                case (ushort)237:
                case (ushort)238:
                case (ushort)239:
                case (ushort)240:
                case (ushort)241:
                case (ushort)242:
                case (ushort)243:
                case (ushort)244:
                case (ushort)245:
                case (ushort)246:
                case (ushort)247:
                case (ushort)248:
                case (ushort)249:
                    family = "Can't read data";
                    break;
                case (ushort)250:
                    family = "i860";
                    break;
                case (ushort)251:
                    family = "i960";
                    break;
                case (ushort)252:
                case (ushort)253:
                case (ushort)254:
                case (ushort)255:
                // Codes from here on exceed 255 but still fit in a ushort, whose maximum is 65535,
                // so these labels are reachable. Any code above 65535 fails parsing, becomes 0 and
                // ends up at default.
                case (ushort)256:
                case (ushort)257:
                case (ushort)258:
                case (ushort)259:
                    family = "Can't read data";
                    break;
                // Only 260 and 261 are named in this stretch. Everything from 262 through 279
                // resolves to the same fallback text.
                case (ushort)260:
                    family = "SH-3";
                    break;
                case (ushort)261:
                    family = "SH-4";
                    break;
                case (ushort)262:
                case (ushort)263:
                case (ushort)264:
                case (ushort)265:
                case (ushort)266:
                case (ushort)267:
                case (ushort)268:
                case (ushort)269:
                case (ushort)270:
                case (ushort)271:
                case (ushort)272:
                case (ushort)273:
                case (ushort)274:
                case (ushort)275:
                case (ushort)276:
                case (ushort)277:
                case (ushort)278:
                case (ushort)279:
                    family = "Can't read data";
                    break;
                case (ushort)280:
                    family = "ARM";
                    break;
                case (ushort)281:
                    family = "StrongARM";
                    break;
                case (ushort)282:
                case (ushort)283:
                case (ushort)284:
                case (ushort)285:
                case (ushort)286:
                case (ushort)287:
                case (ushort)288:
                case (ushort)289:
                case (ushort)290:
                case (ushort)291:
                case (ushort)292:
                case (ushort)293:
                case (ushort)294:
                case (ushort)295:
                case (ushort)296:
                case (ushort)297:
                case (ushort)298:
                case (ushort)299:
                    family = "Can't read data";
                    break;
                case (ushort)300:
                    family = "6x86";
                    break;
                case (ushort)301:
                    family = "MediaGX";
                    break;
                case (ushort)302:
                    family = "MII";
                    break;
                case (ushort)303:
                case (ushort)304:
                case (ushort)305:
                case (ushort)306:
                case (ushort)307:
                case (ushort)308:
                case (ushort)309:
                case (ushort)310:
                case (ushort)311:
                case (ushort)312:
                case (ushort)313:
                case (ushort)314:
                case (ushort)315:
                case (ushort)316:
                case (ushort)317:
                case (ushort)318:
                case (ushort)319:
                    family = "Can't read data";
                    break;
                case (ushort)320:
                    family = "WinChip";
                    break;
                // The table ends sparsely. 320, 350 and 500 are named, while 321 through 349, 351
                // through 499 and every code above 500 fall to default, so "350" gives "DSP" but
                // "351" gives "Can't read data".
                case (ushort)350:
                    family = "DSP";
                    break;
                case (ushort)500:
                    family = "Video Processor";
                    break;
                // Also catches f == 0 from a failed parse. "Can't read data" therefore stands for
                // both unreadable input and a valid number the table does not name, and a caller
                // cannot tell these apart from the result alone.
                default:
                    family = "Can't read data";
                    break;
            }
            // Returns the overwritten parameter. Since every branch assigns it a literal, the
            // result is always one of the strings above and never null, even for null input.
            return family;
        }

    }
}
