/*
 * Keeps one process-wide table of lock records keyed by client name. Each record holds five
 * LockStatus entries: screen darkening, internet, USB, printer and audio mute. The constructor
 * only fills each entry's target flags.
 */
using System.Collections.Generic;

namespace LanreRix
{
    public class TeacherConsoleLocks
    {
        private Dictionary<string, TeacherConsoleClientLockStrk> _clientlocks;
        /// <summary>
        /// Internal, so code in this assembly can still create instances beside the shared one.
        /// </summary>
        internal TeacherConsoleLocks()
        {
            _clientlocks = new Dictionary<string, TeacherConsoleClientLockStrk>();
        }

        /// <summary>
        /// Returns the static instance created when the type is initialised.
        /// </summary>
        public static TeacherConsoleLocks GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// The setter swaps the whole table, and later AddOrModifyClientLocks calls then act on the
        /// new dictionary.
        /// </summary>
        public Dictionary<string, TeacherConsoleClientLockStrk> ClientLocks
        {
            get { return _clientlocks; }
            set { _clientlocks = value; }
        }

        /// <summary>
        /// Replaces any record with the same Name as a whole, so the earlier LockStatus objects are
        /// dropped rather than merged. A null Name makes the dictionary throw. Nothing here
        /// synchronises access, so callers on different threads must coordinate.
        /// </summary>
        public void AddOrModifyClientLocks(TeacherConsoleClientLockStrk inTeacherConsoleClientLockStrk)
        {
            if (_clientlocks.ContainsKey(inTeacherConsoleClientLockStrk.Name))
            {
                _clientlocks.Remove(inTeacherConsoleClientLockStrk.Name);
            }
            _clientlocks.Add(inTeacherConsoleClientLockStrk.Name, inTeacherConsoleClientLockStrk);
        }

        private static readonly TeacherConsoleLocks instance = new TeacherConsoleLocks();
    }


    /// <summary>
    /// Three independent flags for one kind of lock, with no logic tying them together.
    /// </summary>
    public class LockStatus
    {
        private bool _currentstate;
        private bool _targetstate;
        private bool _targetstateactiveset;

        public bool CurrentState
        {
            get { return _currentstate; }
            set { _currentstate = value; }
        }
        public bool TargetState
        {
            get { return _targetstate; }
            set { _targetstate = value; }
        }
        public bool TargetStateActiveSet
        {
            get { return _targetstateactiveset; }
            set { _targetstateactiveset = value; }
        }

    }


    public class TeacherConsoleClientLockStrk
    {
        private string _name;
        /// <summary>
        /// Each record gets its own LockStatus objects, so records never share state.
        /// </summary>
        LockStatus _screendarken = new LockStatus();
        LockStatus _internetlocked = new LockStatus();
        LockStatus _usbblocked = new LockStatus();
        LockStatus _printerlocked = new LockStatus();
        LockStatus _muteaudio = new LockStatus();

        private ClientStrk _data;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public LockStatus ScreenDarken
        {
            get { return _screendarken; }
            set { _screendarken = value; }
        }
        public LockStatus InternetLocked
        {
            get { return _internetlocked; }
            set { _internetlocked = value; }
        }
        public LockStatus USBBlocked
        {
            get { return _usbblocked; }
            set { _usbblocked = value; }
        }
        public LockStatus PrinterLocked
        {
            get { return _printerlocked; }
            set { _printerlocked = value; }
        }
        public LockStatus MuteAudio
        {
            get { return _muteaudio; }
            set { _muteaudio = value; }
        }
        public ClientStrk Data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// The dictionary key comes from inClientStrk.Name once, here; later changes to Data do not
        /// rename the record. CurrentState is never set here and stays false.
        /// </summary>
        public TeacherConsoleClientLockStrk(ClientStrk inClientStrk,
            bool inScreenDarkenTargetState = false, bool inScreenDarkenTargetStateActiveSet = false,
            bool inInternetLockedTargetState = false, bool inInternetLockedTargetStateActiveSet = false,
            bool inUSBBlockedTargetState = false, bool inUSBBlockedTargetStateActiveSet = false,
            bool inPrinterLockedTargetState = false, bool inPrinterLockedTargetStateActiveSet = false,
            bool inMuteAudioTargetState = false, bool inMuteAudioTargetStateActiveSet = false)
        {
            this._name = inClientStrk.Name;
            this._data = inClientStrk;
            this._screendarken.TargetState = inScreenDarkenTargetState;
            this._screendarken.TargetStateActiveSet = inScreenDarkenTargetStateActiveSet;
            this._internetlocked.TargetState = inInternetLockedTargetState;
            this._internetlocked.TargetStateActiveSet = inInternetLockedTargetStateActiveSet;
            this._usbblocked.TargetState = inUSBBlockedTargetState;
            this._usbblocked.TargetStateActiveSet = inUSBBlockedTargetStateActiveSet;
            this._printerlocked.TargetState = inPrinterLockedTargetState;
            this._printerlocked.TargetStateActiveSet = inPrinterLockedTargetStateActiveSet;
            this._muteaudio.TargetState = inMuteAudioTargetState;
            this._muteaudio.TargetStateActiveSet = inMuteAudioTargetStateActiveSet;
        }
    }

}
