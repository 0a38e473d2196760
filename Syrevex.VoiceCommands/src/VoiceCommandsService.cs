/*
 * Listens on the default audio input for the questions in a voice command set and answers each one
 * it recognizes, then runs the command tied to it. Commands come from UpdateVoiceCommands or from
 * VoiceCommands.xml, which Init reads first from the "common" folder and otherwise from the
 * "install" folder. setupQA fills questionsAnswers_ with those questions, and the recognition
 * handler reads it. Setting Value to true runs Init if no recognizer exists yet, and setting it to
 * false runs Stop, which clears all of this state. Reading VoiceCommands also runs Init while no
 * recognizer exists.
 */
using System;
using System.Collections;
using System.Speech.Recognition;
using System.Speech.Synthesis;
using System.Media;
using Syrevex.Shared.Interop.Services.DataStore;
using System.IO;
using Syrevex.Shared.Interop.Services;
using Syrevex.Apps.Generic.ADPUtils;
using System.ComponentModel;
using ADPCommand = Syrevex.Apps.Generic.ADPUtils.ADPCommand;

namespace Syrevex.VoiceCommands
{
    /// <summary>
    /// The VoiceCommands is an internal Application Service that parses
    /// and processes voice commands.
    /// </summary>
    public class VoiceCommandsService : IVoiceCommandsService, INotifyPropertyChanged
    {
        private VoiceCommands vcCmds;

        private SpeechRecognizer recognizer;
        private SpeechRecognitionEngine sre;
        private Choices thisChoices;
        private Grammar thisGrammar;
        /// <summary>
        /// Name given to the loaded grammar; the handler acts only on results from a grammar with
        /// this name.
        /// </summary>
        private string grammerName_ = "TestGrammar";
        /// <summary>
        /// Maps each question to its answer text; setupQA rebuilds it for every grammar update.
        /// </summary>
        private System.Collections.Hashtable questionsAnswers_ = new Hashtable();
        private System.Media.SoundPlayer player;

        /// <summary>
        /// Backs Value; while false, recognized speech is ignored.
        /// </summary>
        private bool _value;

        public VoiceCommandsService()
        {
        }

        public VoiceCommands VoiceCommands
        {
            get
            {
                // recognizer is null before Init, after Stop, and when Init fails before creating
                // it, so reading this property can start audio capture.
                if (recognizer == null)
                {
                    Init();
                }
                return vcCmds;
            }
        }

        private void UpdateGrammar()
        {
            // Before Init or after Stop sre is null, so UpdateVoiceCommands only stores the
            // commands and Init builds the grammar later.
            if (sre != null && vcCmds != null)
            {
                thisChoices = setupQA();
                // Unloads the previous grammar so that only the current command set can be
                // recognized.
                sre.UnloadAllGrammars();
                thisGrammar = new Grammar(thisChoices.ToGrammarBuilder());
                thisGrammar.Name = grammerName_;
                sre.LoadGrammar(thisGrammar);
            }
        }

        public void UpdateVoiceCommands(VoiceCommands VoiceCommands)
        {
            vcCmds = VoiceCommands;
            UpdateGrammar();
        }

        /// <summary>
        /// Parse the available voice commands and setup the choices and grammars
        /// for the recognizer
        /// </summary>
        /// <returns></returns>
        private Choices setupQA()
        {
            // Entries with a null question or answer are skipped. Hashtable.Add throws
            // ArgumentException on a repeated question; when this runs from Init, the general
            // catch there swallows it.
            questionsAnswers_.Clear();

            foreach (VoiceCommand vcmd in vcCmds.VoiceCommand)
            {
                string question = vcmd.Question;
                string answer = vcmd.Answer;

                if (question != null && answer != null)
                {
                    questionsAnswers_.Add(question, answer);
                }
            }

            int index = 0;
            string[] qaStrings = new string[questionsAnswers_.Count];
            foreach (string qaString in questionsAnswers_.Keys)
            {
                qaStrings[index++] = qaString;
            }
            return new Choices(qaStrings);
        }

        /// <summary>
        /// Linear search that returns the first command whose Question equals key, or null when
        /// there is none.
        /// </summary>
        private VoiceCommand Find(string key, VoiceCommands vc)
        {
            foreach (VoiceCommand vcmd in vc.VoiceCommand)
            {
                if (key == vcmd.Question)
                    return vcmd;
            }
            return null;
        }

        /// <summary>
        /// The Voice recognizing function where the actions will need to be called.
        /// You can have this system "Say" what you want it to.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sre_SpeechRecognized(object sender, SpeechRecognizedEventArgs e)
        {
            if (!Value)
                return;

            // get data store int items writes command in progress.  If this is true we don't want to
            // execute more voice commands
            IntItem iv = new IntItem("Document/InCommand");
            if (iv.Value != 0)
                return;

            string phrase = e.Result.Text;
            // Only results from the grammar loaded by UpdateGrammar are handled.
            if (e.Result.Grammar.Name == grammerName_)
            {
                if (questionsAnswers_.Contains(phrase))
                {
                    string answer = questionsAnswers_[phrase] as string;
                    VoiceCommand vc = Find(phrase, vcCmds);
                    // A readable wav file is played through SoundPlayer.Play, which does not wait
                    // for playback to finish; otherwise the answer text is spoken with Say, which
                    // waits.
                    if ((vc != null) &&
                        (player != null) &&
                        !String.IsNullOrEmpty(vc.WavFile) &&
                        File.Exists(vc.WavFile))
                    {
                        player.SoundLocation = vc.WavFile;
                        player.Load();
                        player.Play();
                    }
                    else
                    {
                        Say(answer);
                    }

                    if (vc != null)
                    {
                        ADPCommand cmd = new ADPCommand();
                        cmd.RefName = vc.RefName;
                        cmd.ExtraString = vc.ExtraString;
                        // The answer has already been played or spoken at this point, even if the
                        // command then refuses to run.
                        if (!cmd.CanExecute(null))
                            return;
                        cmd.Execute(null);
                    }
                }
            }
        }

        /// <summary>
        /// Have the Voice Commands say the string (using .NET Framework calls
        /// </summary>
        /// <param name="input">default input string</param>
        public void Say(string input)
        {
            // A new synthesizer is created for each call, and Speak returns only after the whole
            // prompt is spoken.
            SpeechSynthesizer synth = new SpeechSynthesizer();
            Prompt prompt = new Prompt(input);
            synth.Speak(prompt);
        }

        public void Run()
        {

        }

        public void Init()
        {
            try
            {
                // For example, if the "common" folder has no VoiceCommands.xml, the file is read
                // from the "install" folder instead.
                DirectoryInfo userSettings = DirectoryFinder.findDir("common");
                // Commands given by UpdateVoiceCommands before Init are kept. Otherwise a settings
                // file in the user folder takes precedence over the one in the install folder.
                if (vcCmds == null)
                {
                    if (File.Exists(Path.Combine(userSettings.FullName, "VoiceCommands.xml")))
                    {
                        vcCmds = VoiceCommandFileReader.Read(Path.Combine(userSettings.FullName, "VoiceCommands.xml"));
                    }
                    else
                    {
                        DirectoryInfo install = DirectoryFinder.findDir("install");
                        vcCmds = VoiceCommandFileReader.Read(Path.Combine(install.FullName, "VoiceCommands.xml"));
                    }
                }
                // The grammar is loaded before RecognizeAsync starts, and Multiple mode keeps
                // recognizing after each phrase. The player is created last, so a phrase
                // recognized earlier falls back to Say.
                recognizer = new SpeechRecognizer();
                sre = new SpeechRecognitionEngine();
                sre.SetInputToDefaultAudioDevice();
                UpdateGrammar();
                sre.RecognizeAsync(RecognizeMode.Multiple);
                sre.SpeechRecognized += new EventHandler<SpeechRecognizedEventArgs>(sre_SpeechRecognized);
                player = new System.Media.SoundPlayer();
            }
            catch (InvalidOperationException ioex)
            {
                // Only a failed read caused by a missing file shows a message; any other failure
                // leaves the service silent.
                if (ioex.InnerException is FileNotFoundException)
                {
                    System.Windows.MessageBox.Show("Unable to locate VoiceCommands.xml: \"" + ((FileNotFoundException)ioex.InnerException).FileName + "\"");
                }
            }
            catch (Exception)
            {
                
            }
        }
        public void Stop()
        {
            // The fields are nulled before anything is disposed, so the getter and the Value
            // setter see a stopped service. Nulling vcCmds makes the next Init read the commands
            // from file again.
            SpeechRecognizer sr = recognizer;
            SpeechRecognitionEngine engine = sre;
            vcCmds = null;
            player = null;
            thisGrammar = null;
            thisChoices = null;
            sre = null;
            recognizer = null;     
            if (sr != null)
                sr.Dispose();
            if (engine != null)
            {
                // The handler is detached before recognition is cancelled and the engine is
                // disposed.
                engine.SpeechRecognized -= sre_SpeechRecognized;
                engine.RecognizeAsyncCancel();
                engine.Dispose();
            }
            
        }

        public bool Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                // Setting true while a recognizer already exists does not run Init again.
                if (value)
                {
                    if (recognizer == null)
                    {
                        Init();
                    }
                }
                else
                {
                    Stop();
                }
                // PropertyChanged is raised on every set, even when the value does not change.
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Value"));  
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raised only by the Value setter.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
            
    }
}
