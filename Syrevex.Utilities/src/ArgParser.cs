/*
 * Turns a command-line token array into a dictionary of named values. Callers first register
 * arguments with Add and AddGroup, which fill two maps, one keyed by indicator and one by group
 * name. Parse then seeds the result with defaults and walks the tokens. For each token it matches
 * an indicator, counts the tokens up to the next known indicator as that argument's parameters,
 * converts them to the registered type and stores them under the argument's name or its group's
 * name. On an unknown token, a wrong parameter count or a failed conversion, Parse returns false
 * and fills ErrorMessage from the Usage, Description and Help text it rebuilt at the start of the
 * same call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Reflection;
using System.IO;

namespace Syrevex.Utilities
{
    public class ArgParser
    {
        /// <summary>
        /// A negative parameter count disables the count check in Parse, so an argument added
        /// without a count accepts any number of following tokens, including none.
        /// </summary>
        private const int DEFAULT_NUM_PARAMETERS = -1;
        private const object DEFAULT_VALUE = null;
        private const string DEFAULT_GROUP = null;
        /// <summary>
        /// Argument definitions keyed by their indicator exactly as registered; lookups during
        /// parsing go through TryFindDefinition instead so that IgnoreCase applies.
        /// </summary>
        private Dictionary<string, ArgDefinition> _Map = new Dictionary<string, ArgDefinition>();
        /// <summary>
        /// Groups keyed by name; the Add overload taking a group name copies the group's type and
        /// parameter count into each member, and parsed members write to the group's key.
        /// </summary>
        private Dictionary<string, ArgGroup> _GroupMap = new Dictionary<string, ArgGroup>();

        protected Dictionary<string, ArgDefinition> Map
        {
            get { return _Map; }
        }

        protected Dictionary<string, ArgGroup> GroupMap
        {
            get { return _GroupMap; }
        }

        [DefaultValue(null)]
        public string Description { get; private set; }

        [DefaultValue(null)]
        public string Help { get; private set; }

        [DefaultValue(null)]
        public string Name { get; private set; }

        [DefaultValue(null)]
        public string Usage { get; private set; }

        [DefaultValue(null)]
        public string ErrorMessage { get; private set; }

        [DefaultValue(false)]
        public bool IgnoreCase { get; set; }

        [DefaultValue(false)]
        public bool Strict { get; set; }

        public ArgParser()
        {
            // Name heads the usage line; it is the entry assembly's file name including its
            // extension, for example tool.exe.
            this.Name = Path.GetFileName(Assembly.GetEntryAssembly().Location);
        }

        public ArgParser(string Description)
            : this()
        {
            this.Description = Description;
        }

        public ArgParser(string Description, bool IgnoreCase)
            : this(Description)
        {
            this.IgnoreCase = IgnoreCase;
        }

        public void Add(string Indicator, string Name, string Help)
        {
            // A flag: boolean, taking no parameters, default false, so Parse stores true when it
            // appears.
            Add(Indicator, Name, typeof(bool), 0, false, Help);
        }

        public void Add(string Indicator, string Name, Type Type, string Help)
        {
            Add(Indicator, Name, Type, DEFAULT_NUM_PARAMETERS, DEFAULT_VALUE, Help);
        }

        public void Add(string Indicator, string Name, Type Type, int NumParameters, string Help)
        {
            Add(Indicator, Name, Type, NumParameters, DEFAULT_VALUE, Help);
        }

        public void Add(string Indicator, string Name, Type Type, int NumParameters, object DefaultValue, string Help)
        {
            Add(Indicator, Name, Type, NumParameters, DefaultValue, DEFAULT_GROUP, Help);
        }

        private void Add(string Indicator, string Name, Type Type, int NumParameters, object DefaultValue, string Group, string Help)
        {
            if (string.IsNullOrEmpty(Indicator)) throw new ArgumentNullException("Indicator");
            if (string.IsNullOrEmpty(Name)) throw new ArgumentNullException("Name");

            // The duplicate check uses the map's case-sensitive keys, while Parse with IgnoreCase
            // takes the first key that compares equal regardless of case.
            if (Map.ContainsKey(Indicator))
                throw new ArgumentException("An argument with the indicator " + Indicator + " already exists.");

            // An argument name may not equal a group name, because both serve as keys in the
            // result dictionary.
            if (GroupMap.ContainsKey(Name))
                throw new ArgumentException("A group with the name " + Name + " already exists.");

            ArgDefinition Definition = new ArgDefinition();
            Definition.Indicator = Indicator;
            Definition.Name = Name;
            Definition.Type = Type;
            Definition.NumParameters = NumParameters;
            Definition.DefaultValue = DefaultValue;
            Definition.Group = Group;
            Definition.Help = Help;
            Add(Definition);
        }

        private void Add(ArgDefinition Definition)
        {
            string Indicator = Definition.Indicator;
            Map.Add(Indicator, Definition);
        }

        public void AddGroup(string Name, Type Type, string Help)
        {
            AddGroup(Name, Type, 0, Help);
        }

        public void AddGroup(string Name, Type Type, int NumParameters, string Help)
        {
            AddGroup(Name, Type, NumParameters, null, Help);
        }

        public void AddGroup(string Name, Type Type, int NumParameters, object DefaultValue, string Help)
        {
            if (string.IsNullOrEmpty(Name)) throw new ArgumentNullException("Name");
            if (GroupMap.ContainsKey(Name))
                throw new ArgumentException("A group with the name " + Name + " already exists.");

            ArgGroup Group = new ArgGroup();
            Group.Name = Name;
            Group.Type = Type;
            Group.NumParameters = NumParameters;
            Group.DefaultValue = DefaultValue;
            Group.Help = Help;
            Add(Group);
        }

        public void Add(string GroupName, string Indicator, string Name, object DefaultValue, string Help)
        {
            // The group must be registered first; its type and parameter count replace whatever
            // the member would otherwise have, and only the member's own default value and help
            // are kept.
            if (!GroupMap.ContainsKey(GroupName)) 
                throw new ArgumentException("Cannot find group: " + GroupName);

            ArgGroup Group = GroupMap[GroupName];
            Add(Indicator, Name, Group.Type, Group.NumParameters, DefaultValue, Group.Name, Help);
        }

        private void Add(ArgGroup Group)
        {
            string Name = Group.Name;
            // A name already present is skipped here, but the public AddGroup overload has already
            // thrown for that case.
            if (!GroupMap.ContainsKey(Name)) GroupMap.Add(Name, Group);
        }

        /// <summary>
        /// Builds the starting result for non-strict parsing. Every group gets an entry with the
        /// group default, and every argument that does not report HasGroup gets one under its name.
        /// Grouped members contribute nothing, so a group with no member on the command line keeps
        /// its group default. If two ungrouped arguments share a name, whichever Map enumerates
        /// last supplies the value.
        /// </summary>
        private Dictionary<string, object> GetDefaultValues()
        {
            Dictionary<string, object> Values = new Dictionary<string, object>();
            foreach (ArgGroup Group in GroupMap.Values)
            {
                Values.Add(Group.Name, Group.DefaultValue);
            }
            foreach (ArgDefinition Definition in Map.Values)
            {
                if (!Definition.HasGroup) Values[Definition.Name] = Definition.DefaultValue;
            }
            return Values;
        }

        private int GetStartIndex(string[] Args)
        {
            int StartIndex = 0;
            if (Args == null || Args.Length == 0) return StartIndex;

            //skip over the program name if it is the first argument
            string ProgName = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);
            // Environment.GetCommandLineArgs puts the program path first, so a first token whose
            // file name without extension matches the entry assembly's, ignoring case, is skipped;
            // for example C:\bin\Tool.exe becomes Tool and matches an entry assembly named
            // tool.exe.
            StartIndex = string.Equals(
                Path.GetFileNameWithoutExtension(Args[0]),
                ProgName,
                StringComparison.InvariantCultureIgnoreCase) ? 1 : 0;
            return StartIndex;
        }

        private string GetHelpString()
        {
            string Buffer = "arguments:" + Environment.NewLine;
            foreach (string Key in Map.Keys)
            {
                // Lists every registered indicator with its help text, one per line, in Map's
                // enumeration order.
                Buffer += " " + Key + " " + Map[Key].Help + Environment.NewLine;
            }
            return Buffer;
        }

        private string GetUsageString(string[] Args)
        {
            string Buffer = "usage: " + Name;
            if (Args == null) return Buffer;

            // The usage line reflects the tokens actually passed, not all registered arguments:
            // each token that exactly matches an indicator adds a bracketed entry. With
            // NumParameters 1 and type int, -n gives [-n Int32]; any other nonzero count,
            // including the negative default, gives [-n Int32 ...], and a count of 0 gives [-n].
            foreach (string Arg in Args)
            {
                if (Map.ContainsKey(Arg))
                {
                    ArgDefinition Definition = Map[Arg];
                    string ParamStr = string.Empty;

                    switch (Definition.NumParameters)
                    {
                        case 0:
                            ParamStr = string.Empty;
                            break;
                        case 1:
                            ParamStr = " " + Definition.Type.Name;
                            break;
                        default:
                            ParamStr = " " + Definition.Type.Name + " ...";
                            break;
                    }
                    Buffer += " [" + Definition.Indicator + ParamStr + "]";
                }
            }
            return Buffer;
        }

        private string GetErrorMessage()
        {
            StringBuilder Builder = new StringBuilder();
            // Combines the three texts from the current Parse call, each followed by a blank line;
            // Usage and Help are set before any token is examined, so they are current when an
            // error is reported.
            Builder.AppendLine(this.Usage);
            Builder.AppendLine();
            Builder.AppendLine(this.Description);
            Builder.AppendLine();
            Builder.AppendLine(this.Help);
            Builder.AppendLine();
            return Builder.ToString();
        }

        /// <summary>
        /// Linear scan so that IgnoreCase can apply; returns the first key in Map's enumeration
        /// order that compares equal.
        /// </summary>
        private bool TryFindDefinition(string Indicator, out ArgDefinition Definition)
        {
            Definition = null;
            foreach (string Key in Map.Keys)
            {
                if (string.Compare(Key, Indicator, this.IgnoreCase) == 0)
                {
                    Definition = Map[Key];
                    return true;
                }
            }
            return false;
        }

        public bool Parse(out Dictionary<string, object> Result)
        {
            // The process arguments include the program path, which Parse skips through
            // GetStartIndex.
            string[] Args = Environment.GetCommandLineArgs();
            return Parse(Args, out Result);
        }

        public bool Parse(string[] Args, out Dictionary<string, object> Result)
        {
            // Strict mode starts empty, so arguments absent from the command line have no entry at
            // all; otherwise every group and ungrouped argument is present with its default.
            Result = this.Strict ? new Dictionary<string, object>() : GetDefaultValues();

            this.Help = GetHelpString();
            this.Usage = GetUsageString(Args);

            // No tokens counts as success, leaving the result as seeded.
            if (Args == null || Args.Length == 0) return true;

            for (int i = GetStartIndex(Args); i < Args.Length; i++)
            {
                string Arg = Args[i];
                object ResultValue = null;

                ArgDefinition Definition;
                if (TryFindDefinition(Arg, out Definition))
                {
                    //find out how many parameters follow the current argument
                    int ParamCount = 0;
                    // For -f a b -v with -f and -v registered, -f gets a count of 2; a parameter
                    // value that happens to equal an indicator ends the count early.
                    for (int j = i + 1; j < Args.Length; j++)
                    {
                        ArgDefinition Def;
                        if (TryFindDefinition(Args[j], out Def)) break;
                        ParamCount++;
                    }

                    // A negative NumParameters accepts any count; otherwise the count must match
                    // exactly, so -f a b against a definition requiring 1 parameter fails the
                    // whole parse.
                    if (Definition.NumParameters < 0 || Definition.NumParameters == ParamCount)
                    {
                        // Conversion errors from ConvertFromString are all caught below, including
                        // ones wrapped by reflection from a type's Parse method, and end the whole
                        // parse with false.
                        try
                        {
                            if (Definition.IsCollection)
                            {
                                List<object> Items = new List<object>();
                                // Each following token is converted on its own, then i skips past
                                // all of them so the loop resumes at the next indicator.
                                for (int j = i + 1; j < i + 1 + ParamCount; j++)
                                {
                                    Items.Add(ConvertFromString(Args[j], Definition.Type));
                                }
                                i += ParamCount;
                                ResultValue = Items;
                            }
                            else if (Definition.NumParameters == 1)
                            {
                                // Advances i onto the single parameter so the loop does not treat
                                // it as an indicator.
                                ResultValue = ConvertFromString(Args[++i], Definition.Type);
                            }
                            else if (Definition.Type == typeof(bool))
                            {
                                //if it's a flag, set to true
                                //this overrides the default value
                                ResultValue = true;
                            }
                            else
                            {
                                //if it's a flag and hasn't otherwise been set
                                //set to the default value
                                ResultValue = Definition.DefaultValue;
                            }
                        }
                        catch (Exception)
                        {
                            //a value that does not convert to the argument's type
                            this.ErrorMessage = GetErrorMessage();
                            return false;
                        }

                        // Members of a group share the group's key, so they act as alternatives:
                        // with group mode holding members -a and -b of non-bool type and no
                        // parameters, passing -b stores -b's default under mode, and the last
                        // member on the command line wins.
                        string Key = Definition.HasGroup ? Definition.Group : Definition.Name;
                        // A repeated argument overwrites its earlier value rather than failing.
                        if (Result.ContainsKey(Key))
                        {
                            Result[Key] = ResultValue;
                        }
                        else
                        {
                            Result.Add(Key, ResultValue);
                        }
                    }
                    else
                    {
                        this.ErrorMessage = GetErrorMessage();
                        return false;
                    }
                }
                else
                {
                    // Any token that is neither a known indicator nor consumed as a parameter
                    // makes the parse fail.
                    this.ErrorMessage = GetErrorMessage();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Tries, in order, a public Parse(string) found by reflection and invoked without an
        /// instance, Enum.Parse for enum types, and Convert.ChangeType, which also covers string.
        /// For Int32, Int32.Parse is found, so 12 becomes the int 12; an enum type declares no
        /// Parse(string) of its own and goes through Enum.Parse.
        /// </summary>
        private object ConvertFromString(string Value, Type ValueType)
        {
            object Converted = null;

            MethodInfo TestParse = ValueType.GetMethod("Parse", new Type[] { typeof(string) });
            if (TestParse != null)
            {
                Converted = TestParse.Invoke(null, new object[] { Value });
            }
            else if (ValueType.IsEnum)
            {
                Converted = Enum.Parse(ValueType, Value);
            }
            else
            {
                Converted = Convert.ChangeType(Value, ValueType);
            }
            return Converted;
        }
    }
}
