// STAND-IN: replaces the SAPI 5 COM interop SpeechLib (sapi.dll), which is Windows-only. It holds
// only the members 011 InfoNido View calls. The voice speaks through espeak-ng (Debian package
// espeak-ng) in a child process; without espeak-ng, creating an SpVoice fails as it does where
// SAPI is missing, and the program turns speech off.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace SpeechLib
{
    public enum SpeechVoiceSpeakFlags { SVSFDefault = 0, SVSFlagsAsync = 1, SVSFPurgeBeforeSpeak = 2 }

    public enum SpeechRunState { SRSEDone = 1, SRSEIsSpeaking = 2 }

    public interface ISpeechObjectToken
    {
        string Id { get; }
        string GetDescription(int Locale);
    }

    public class SpObjectToken : ISpeechObjectToken
    {
        private readonly string id;
        private readonly string description;

        internal SpObjectToken(string id, string description)
        {
            this.id = id;
            this.description = description;
        }

        public string Id { get { return id; } }

        /// <summary>
        /// Locale is ignored and the same "name (language)" text comes back for any value, unlike
        /// SAPI, which looks the description up for the requested locale.
        /// </summary>
        public string GetDescription(int Locale)
        {
            return description;
        }
    }

    public class ISpeechObjectTokens : IEnumerable
    {
        private readonly List<SpObjectToken> tokens;

        internal ISpeechObjectTokens(List<SpObjectToken> tokens)
        {
            this.tokens = tokens;
        }

        public int Count { get { return tokens.Count; } }

        public SpObjectToken Item(int Index)
        {
            return tokens[Index];
        }

        public IEnumerator GetEnumerator()
        {
            return tokens.GetEnumerator();
        }
    }

    public class ISpeechVoiceStatus
    {
        private readonly SpVoice voice;

        internal ISpeechVoiceStatus(SpVoice voice)
        {
            this.voice = voice;
        }

        public SpeechRunState RunningState
        {
            get { return voice.IsSpeaking ? SpeechRunState.SRSEIsSpeaking : SpeechRunState.SRSEDone; }
        }
    }

    public class SpVoice
    {
        private const string Engine = "espeak-ng";
        private readonly object sync = new object();
        private readonly Queue<string> pending = new Queue<string>();
        private Process current;

        /// <summary>Velocità da -10 a 10 (0 = normale).</summary>
        public int Rate { get; set; }
        /// <summary>Volume da 0 a 100.</summary>
        public int Volume { get; set; }
        public ISpeechObjectToken Voice { get; set; }

        public SpVoice()
        {
            Volume = 100;
            ISpeechObjectTokens voices = GetVoices(string.Empty, string.Empty);
            if (voices.Count == 0)
                throw new COMException("Sintesi vocale non disponibile (" + Engine + ").");
            Voice = voices.Item(0);
        }

        internal bool IsSpeaking
        {
            get
            {
                lock (sync)
                {
                    return pending.Count > 0 || (current != null && !current.HasExited);
                }
            }
        }

        public ISpeechVoiceStatus Status { get { return new ISpeechVoiceStatus(this); } }

        /// <summary>
        /// Voci italiane di espeak-ng (tutte, se non ce n'è nessuna italiana).
        /// </summary>
        public ISpeechObjectTokens GetVoices(string RequiredAttributes, string OptionalAttributes)
        {
            // RequiredAttributes and OptionalAttributes are ignored here, whereas SAPI filters the
            // voices by them.
            List<SpObjectToken> list = new List<SpObjectToken>();
            List<SpObjectToken> all = new List<SpObjectToken>();
            string output;
            try
            {
                Process p = Process.Start(new ProcessStartInfo(Engine, "--voices")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    CreateNoWindow = true
                });
                output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
            }
            catch (Exception)
            {
                return new ISpeechObjectTokens(list);
            }
            // Righe: Pty Language Age/Gender VoiceName File Other Languages
            foreach (string line in output.Split('\n'))
            {
                string[] f = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Le voci mbrola vogliono un programma e dei file che espeak-ng non porta con sé.
                if (f.Length < 5 || f[0] == "Pty" || f[4].StartsWith("mb/"))
                    continue;
                SpObjectToken token = new SpObjectToken(f[4], f[3] + " (" + f[1] + ")");
                all.Add(token);
                if (f[1] == "it" || f[1].StartsWith("it-"))
                    list.Add(token);
            }
            return new ISpeechObjectTokens(list.Count > 0 ? list : all);
        }

        /// <summary>
        /// Pronuncia il testo; con SVSFlagsAsync ritorna subito e le frasi si accodano.
        /// </summary>
        public int Speak(string Text, SpeechVoiceSpeakFlags Flags)
        {
            lock (sync)
            {
                // SVSFPurgeBeforeSpeak is not honoured: the text always joins the queue, while
                // SAPI would first drop the queued and speaking text.
                pending.Enqueue(Text ?? "");
                if (current == null || current.HasExited)
                    StartNext();
            }
            if ((Flags & SpeechVoiceSpeakFlags.SVSFlagsAsync) == 0)
                WaitUntilDone(-1);
            // Always 0, where SAPI returns the stream number of the queued text.
            return 0;
        }

        /// <summary>
        /// Attende la fine della lettura al massimo msTimeout millisecondi (-1 = senza limite).
        /// </summary>
        public bool WaitUntilDone(int msTimeout)
        {
            DateTime end = DateTime.Now.AddMilliseconds(msTimeout);
            while (IsSpeaking)
            {
                if (msTimeout >= 0 && DateTime.Now > end)
                    return false;
                System.Threading.Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>
        /// Salta la frase in corso (Type "Sentence").
        /// </summary>
        public int Skip(string Type, int NumItems)
        {
            lock (sync)
            {
                try
                {
                    // Type is not checked and no items are counted: the whole phrase in progress
                    // is stopped, and the next queued one starts from its Exited handler.
                    if (current != null && !current.HasExited)
                        current.Kill();
                }
                catch (Exception) { }
            }
            // NumItems comes back unchanged, unlike SAPI, which returns how many items were
            // actually skipped.
            return NumItems;
        }

        private void StartNext()
        {
            if (pending.Count == 0)
            {
                current = null;
                return;
            }
            string text = pending.Dequeue();
            string voice = Voice != null ? Voice.Id : "it";
            int words = 175 + Rate * 15;
            ProcessStartInfo psi = new ProcessStartInfo(Engine)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardError = true,
                Arguments = "-v " + voice + " -s " + words + " -a " + Volume + " \"" + text.Replace("\"", "'") + "\""
            };
            try
            {
                Process p = new Process { StartInfo = psi, EnableRaisingEvents = true };
                p.Exited += (s, e) => { lock (sync) { StartNext(); } };
                p.Start();
                current = p;
            }
            catch (Exception)
            {
                current = null;
                pending.Clear();
            }
        }
    }
}
