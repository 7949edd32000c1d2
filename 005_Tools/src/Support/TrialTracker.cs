/*
 * Tracks trial usage for the given LicenseManager: first and last run times plus counts of days,
 * launches and sessions, stored as a 28-byte block that the manager loads and saves. State is read
 * lazily on first property access, and every setter writes it straight back. RecordLaunch counts a
 * launch and, on a new calendar date, a day, and remembers what it counted so RevertIncrements can
 * undo it. When the manager enables clock checking and a stored time lies in the future, loading
 * pins the counters at 32767, the same ceiling RecordLaunch stops at.
 */
using System;

namespace Support
{
    /// <summary>
    /// A class to read and persist trial mode information.
    /// </summary>
    internal sealed class TrialTracker
    {
        #region Fields...
        /// <summary>
        /// Nothing here assigns this field, so it holds default(DateTime) and marks a last run that
        /// has not happened yet.
        /// </summary>
        private static DateTime unsetDate;

        internal LicenseManager store;
        /// <summary>
        /// Construction time serves as the first run until stored state replaces it.
        /// </summary>
        private DateTime firstRun = DateTime.Now;
        private DateTime lastRun = unsetDate;
        private int daysUsed = 0;
        private int launchCount = 0;
        private int sessionCount = 0;
        private bool loaded = false;
        internal bool dayIncremented = false;       // Whether the last launch counted a new day
        internal bool launchIncremented = false;    // Whether the last launch was counted
        /// <summary>
        /// Once computed, the cache is kept for the life of the instance; neither Reset nor Load
        /// clears it.
        /// </summary>
        internal int clockTamperedCache = -1;       // -1 = Unknown, 0 = Not tampered, 1 = Tampered
        #endregion Fields...

        #region Member functions...
        public TrialTracker(LicenseManager store)
        {
            this.store = store;
        }

        private void EnsureRead()
        {
            if (!loaded)
            {
                Load();
                loaded = true;
            }
        }
        #endregion Member functions...

        #region Properties...
        internal DateTime FirstRun
        {
            get
            {
                EnsureRead();
                return firstRun;
            }
        }

        internal DateTime LastRun
        {
            get
            {
                EnsureRead();
                return lastRun;
            }
        }

        internal int DaysUsed
        {
            get
            {
                EnsureRead();
                return daysUsed;
            }
            set
            {
                EnsureRead();
                daysUsed = value;
                SaveState();
            }
        }

        internal int LaunchCount
        {
            get
            {
                EnsureRead();
                return launchCount;
            }
            set
            {
                EnsureRead();
                launchCount = value;
                SaveState();
            }
        }

        internal int DaysSinceFirstRun
        {
            get
            {
                EnsureRead();
                TimeSpan elapsedSpan;
                int days;
                // Counts calendar days inclusively: a first run earlier today gives 1, one
                // yesterday gives 2, and a first run dated in the future gives 32767.
                elapsedSpan = DateTime.Now.Date - this.FirstRun.Date;
                days = 0;
                if (elapsedSpan.Days < 0)
                {
                    days = 32767;
                }
                else
                {
                    days = elapsedSpan.Days + 1;
                }
                return days;
            }
            set
            {
                EnsureRead();
                // Moves the first run back by value days, so setting 3 makes the getter return 4,
                // because the current day is counted too.
                this.firstRun = DateTime.Now.AddDays(-value);
                SaveState();
            }
        }

        internal int SessionCount
        {
            get
            {
                EnsureRead();
                return sessionCount;
            }
            set
            {
                EnsureRead();
                sessionCount = value;
                SaveState();
            }
        }

        internal bool ClockTampered
        {
            get
            {
                if (clockTamperedCache == -1)
                {
                    clockTamperedCache = DetectClockTampering() ? 1 : 0;
                }
                return clockTamperedCache == 1;
            }
        }
        #endregion Properties...

        #region Persistence...
        /// <summary>
        /// The flags and the tamper cache are left unchanged; lastRun goes back to unset, so the
        /// next launch counts a new day.
        /// </summary>
        public void Reset()
        {
            firstRun = DateTime.Now;
            lastRun = unsetDate;
            daysUsed = 0;
            launchCount = 0;
            sessionCount = 0;
            SaveState();
        }

        internal bool SaveState()
        {
            byte[] data = Serialize();
            if (data != null)
            {
                store.SaveTrialState(data);
            }
            return false;
        }

        internal void Load()
        {
            loaded = true;
            byte[] data = store.LoadTrialState();
            if (data != null)
            {
                Deserialize(data);
            }
            else
            {
                // With no stored state the defaults are saved at once, which fixes the first run
                // at construction time.
                SaveState();
            }
            // Load has already set its flag, so the EnsureRead inside DetectClockTampering returns
            // at once instead of loading again.
            if (ClockTampered)
            {
                launchCount = 32767;
                daysUsed = 32767;
                sessionCount = 32767;
                firstRun = unsetDate;
            }
        }

        internal void RevertIncrements()
        {
            if (dayIncremented)
            {
                dayIncremented = false;
                daysUsed--;
                // The day before firstRun is a date earlier than today whenever firstRun is not in
                // the future, so the next RecordLaunch counts the day again.
                lastRun = firstRun.AddDays(-1d);
            }
            if (launchIncremented)
            {
                launchIncremented = false;
                launchCount--;
            }
            SaveState();
        }

        internal void RecordLaunch()
        {
            // Nothing is counted while the clock looks tampered, and this check also loads state
            // first. The flags are only set here, so a flag from an earlier launch stays true
            // until RevertIncrements clears it.
            if (!ClockTampered)
            {
                DateTime now = DateTime.Now;
                if (launchCount < 32767)
                {
                    launchCount++;
                    launchIncremented = true;
                }
                if (now.Date != lastRun.Date)
                {
                    if (daysUsed < 32767)
                    {
                        dayIncremented = true;
                        daysUsed++;
                    }
                    lastRun = now;
                }
                SaveState();
            }
        }

        internal bool DetectClockTampering()
        {
            EnsureRead();
            // Without clock checking in the manager, stored times are never compared with the
            // current time.
            if (!store.CheckClock)
            {
                return false;
            }
            DateTime now = DateTime.Now;
            if (firstRun > now || lastRun > now)
            {
                return true;
            }
            return false;
        }

        private byte[] Serialize()
        {
            // Layout: bytes 0-7 hold the first run and bytes 8-15 the last run as file times; days
            // used, launch count and session count follow as four-byte integers at offsets 16, 20
            // and 24, in BitConverter's byte order.
            byte[] data = new byte[28];
            int offset = 0;
            byte[] bytes = BitConverter.GetBytes(firstRun.ToFileTime());
            bytes.CopyTo(data, offset);
            offset += 8;
            bytes = BitConverter.GetBytes(lastRun.ToFileTime());
            bytes.CopyTo(data, offset);
            offset += 8;
            bytes = BitConverter.GetBytes(daysUsed);
            bytes.CopyTo(data, offset);
            offset += 4;
            bytes = BitConverter.GetBytes(launchCount);
            bytes.CopyTo(data, offset);
            offset += 4;
            bytes = BitConverter.GetBytes(sessionCount);
            bytes.CopyTo(data, offset);
            offset += 4;
            return data;
        }

        private void Deserialize(byte[] data)
        {
            // Reads the same layout back; FromFileTime turns the file times into local DateTime
            // values.
            int offset = 0;
            long fileTime = BitConverter.ToInt64(data, offset);
            firstRun = DateTime.FromFileTime(fileTime);
            offset += 8;
            fileTime = BitConverter.ToInt64(data, offset);
            lastRun = DateTime.FromFileTime(fileTime);
            offset += 8;
            daysUsed = BitConverter.ToInt32(data, offset);
            offset += 4;
            launchCount = BitConverter.ToInt32(data, offset);
            offset += 4;
            sessionCount = BitConverter.ToInt32(data, offset);
            offset += 4;
        }
        #endregion Persistence...
    }
}
