/*
 * Tells barcode-scanner input apart from manual typing by how fast characters arrive. Callers pass
 * each new full text value to Set_Input, which records the length and restarts the stopwatches. A
 * 50 ms repeating timer checks that shared state. When more than five characters have arrived,
 * input has paused for at least twice the average per-character time, and that average is under
 * 100 ms, it raises _BarcodeScanned with the text and clears the buffer.
 */
using System;
using System.Diagnostics;
using System.Timers;
using Timer = System.Timers.Timer;

namespace IXVOTRO.Helpers.InputRecognize
{
    public class InputRecognizer
    {
        #region ==========  CLASS - DECLARATION SECTION  ==========
        private const string CONST_ClassName = "InputRecognizer";

        /// <summary>
        /// Milliseconds per character that separate manual typing from a scanner; it is also the
        /// fallback average before any timing exists.
        /// </summary>
        private const long CONST_AverageUserInput = 100;

        /// <summary>
        /// Raised from inside the timer's Elapsed handler, so subscribers run on the thread that
        /// handler runs on.
        /// </summary>
        public event BarcodeScannedEventHandler _BarcodeScanned;

        /// <summary>
        /// Measures time since the first character of the current entry; the average per character
        /// is derived from it.
        /// </summary>
        private Stopwatch _GlobalStopWatch;

        /// <summary>
        /// Restarted on every accepted change, so it reads how long input has been idle.
        /// </summary>
        private Stopwatch _SingleCharStopWatch;

        private Timer _Timer;

        private string _Input;

        /// <summary>
        /// Set while a tick is being handled, so overlapping ticks return at once.
        /// </summary>
        private bool _OnEvent_Inprogress;

        /// <summary>
        /// Length of the last accepted value, used to spot deletions.
        /// </summary>
        int lc_ValueLenght;

        #endregion

        #region  ~~~~~~~~~~  PROPERTY - DECLARATION SECTION  ~~~~~~~~~~

        private AppEngine.AppEngine _AppEngine { get; set; }

        private long AverageEntryTimeOfChar
        {
            get
            {
                // Integer division, so rounds down; before any timing exists it returns the manual
                // typing threshold, which also avoids dividing by zero.
                if (_GlobalStopWatch.ElapsedMilliseconds == 0 || _Input.Length == 0) return CONST_AverageUserInput;

                return _GlobalStopWatch.ElapsedMilliseconds / _Input.Length;
            }
        }

        #endregion

        #region  ==========  CLASS - BASIC SECTION  ==========

        public class cls_BarcodeScannedEventArgs : EventArgs
        {
            public string Barcode { get; set; }

            public cls_BarcodeScannedEventArgs(string u_Barcode)
            {
                Barcode = u_Barcode;
            }
        }
        public delegate void BarcodeScannedEventHandler(cls_BarcodeScannedEventArgs u_BarcodeScannedEventArgs);

        public InputRecognizer(AppEngine.AppEngine appEngine)
        {
            try
            {
                _AppEngine = appEngine;
                _SingleCharStopWatch = new Stopwatch();
                _GlobalStopWatch = new Stopwatch();
                _Input = string.Empty;
                _OnEvent_Inprogress = false;
                // create a timer with 50 millisecond interval time

                Set_Timer(50);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {ex.Message}.");
            }
        }
        #endregion

        #region ==========  CLASS - DATA SECTION  ==========
        public void Set_Input(string u_Input, bool u_SetOnly=false)
        {
            try
            {
                // Replaces the text and the stored length without touching any timing, for values
                // set by code rather than typed.
                if (u_SetOnly)
                {
                    _Input = u_Input;
                    lc_ValueLenght = u_Input.Length;
                    return;
                }
                if (!String.IsNullOrWhiteSpace(u_Input))
                {
                    // A shorter non-blank value means characters were deleted: the global watch
                    // stops and the text is not stored.
                    if (lc_ValueLenght > u_Input.Length)
                    {
                        lc_ValueLenght = u_Input.Length;
                        if (_GlobalStopWatch.IsRunning)
                        {
                            _GlobalStopWatch.Stop();
                        }
                        return;
                    }
                    lc_ValueLenght = u_Input.Length;
                }
                _SingleCharStopWatch.Restart();

                // Starts timing only on the first character, so the global watch spans the whole
                // entry.
                if (!_GlobalStopWatch.IsRunning && u_Input.Length >= 1)
                {
                    _GlobalStopWatch.Restart();
                }
                if (u_Input.Length == 0)
                {
                    _GlobalStopWatch.Stop();
                }
                Console.WriteLine($"Priemerný čas zadania jedného znaku {_GlobalStopWatch.ElapsedMilliseconds}");
                _Input = u_Input;
            }
            catch (Exception ex)
            {
                Console.WriteLine("InputRecognizer Set_Input Error " + ex.Message);
            }
        }

        private void Set_Timer(double u_Interval)
        {
            try
            {
                // Create a timer with the given interval.
                _Timer = new Timer(u_Interval);
                // Hook up the Elapsed event for the timer. 
                _Timer.Elapsed += OnTimedEvent;
                _Timer.AutoReset = true;
                _Timer.Enabled = true;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Set_Timer: {ex.Message}.");
            }
        }

        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            try
            {
                if (_OnEvent_Inprogress) return;
                _OnEvent_Inprogress = true;
                // Values of five characters or fewer are never reported.
                if (_Input.Length <= 5)
                {
                    _OnEvent_Inprogress = false;
                    return;
                }
                // Example: the global watch reads 72 ms for 12 characters, giving an average of 6
                // ms, so once 12 ms pass with no new character the entry counts as finished.
                if (_SingleCharStopWatch.ElapsedMilliseconds >= AverageEntryTimeOfChar * 2)
                {
                    // A slow average such as 150 ms means hand typing, so nothing is raised and
                    // the text is kept.
                    if (AverageEntryTimeOfChar >= CONST_AverageUserInput)
                    {
                        _OnEvent_Inprogress = false;
                        return;
                    }
                    // The buffer is cleared after raising, so the same value is not reported
                    // twice.
                    _BarcodeScanned?.Invoke(new cls_BarcodeScannedEventArgs(_Input));
                    _Input = string.Empty;
                    _OnEvent_Inprogress = false;
                }
                else
                {
                    _OnEvent_Inprogress = false;
                }
            }
            catch (Exception ex)
            {
                _OnEvent_Inprogress = false;
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - OnTimedEvent: {ex.Message}.");
            }
        }
        #endregion
    }
}
