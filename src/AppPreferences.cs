/*
 * Wraps the app's private shared-preferences file "RalriRa" and stores login data, a server date
 * and time, a bid time string, and a T.I.M question with its number. Every value is kept as a
 * string. Each save or delete method stages its changes on the one editor made in the constructor
 * and commits them before returning. Getters give an empty string when a key is absent, except the
 * date and time getters, which fall back to the device clock.
 */
using System;
using Android.Content;

namespace RalriRa
{
    /// <summary>
    /// Nilai yang disimpan di perangkat: data login, waktu server dan soal T.I.M.
    /// </summary>
    public class AppPreferences
    {
        private ISharedPreferences mSharedPrefs;
        /// <summary>
        /// A single editor is reused by every method. Each method commits its own changes, so
        /// nothing stays staged between calls.
        /// </summary>
        private ISharedPreferencesEditor mPrefsEditor;
        private Context mContext;

        /// <summary>
        /// Each key's text is its own name. Renaming one string makes earlier stored values
        /// unreachable.
        /// </summary>
        private static String PREFERENCE_NAMA_USER = "PREFERENCE_NAMA_USER";
        private static String PREFERENCE_LOGIN_CODE = "PREFERENCE_LOGIN_CODE";
        private static String PREFERENCE_HASH_P = "PREFERENCE_HASH_P";
        private static String PREFERENCE_NAMA_TIMER = "PREFERENCE_NAMA_TIMER";
        private static String PREFERENCE_YEAR = "PREFERENCE_YEAR";
        private static String PREFERENCE_MONTH = "PREFERENCE_MONTH";
        private static String PREFERENCE_DAY = "PREFERENCE_DAY";
        private static String PREFERENCE_HOUR = "PREFERENCE_HOUR";
        private static String PREFERENCE_MINUTE = "PREFERENCE_MINUTE";
        private static String PREFERENCE_SECOND = "PREFERENCE_SECOND";
        private static String PREFERENCE_WAKTU_BID = "PREFERENCE_WAKTU_BID";
        private static String PREFERENCE_SOAL_TIM = "PREFERENCE_SOAL_TIM";
        private static String PREFERENCE_NOMOR_SOAL_TIM = "PREFERENCE_NOMOR_SOAL_TIM";

        public AppPreferences(Context context)
        {
            this.mContext = context;
            // Every AppPreferences built with any context of the app opens the same named file.
            mSharedPrefs = mContext.GetSharedPreferences("RalriRa", FileCreationMode.Private);
            mPrefsEditor = mSharedPrefs.Edit();
        }

        //Data login
        public void saveLogin(string namaUser, string loginCode, string hashP, string namaTimer)
        {
            mPrefsEditor.PutString(PREFERENCE_NAMA_USER, namaUser);
            mPrefsEditor.PutString(PREFERENCE_LOGIN_CODE, loginCode);
            mPrefsEditor.PutString(PREFERENCE_HASH_P, hashP);
            mPrefsEditor.PutString(PREFERENCE_NAMA_TIMER, namaTimer);
            // Commit writes synchronously, so a read straight after saveLogin sees the new values.
            mPrefsEditor.Commit();
        }
        /// <summary>
        /// An empty string means no login is stored, either never saved or removed by deleteData.
        /// </summary>
        public string getNamaUser() { return mSharedPrefs.GetString(PREFERENCE_NAMA_USER, ""); }
        public string getLoginCode() { return mSharedPrefs.GetString(PREFERENCE_LOGIN_CODE, ""); }
        public string getHashP() { return mSharedPrefs.GetString(PREFERENCE_HASH_P, ""); }
        public string getNamaTimer() { return mSharedPrefs.GetString(PREFERENCE_NAMA_TIMER, ""); }
        /// <summary>
        /// Removes only the four login keys. The stored time, bid time and T.I.M data stay.
        /// </summary>
        public void deleteData()
        {
            mPrefsEditor.Remove(PREFERENCE_NAMA_USER);
            mPrefsEditor.Remove(PREFERENCE_LOGIN_CODE);
            mPrefsEditor.Remove(PREFERENCE_HASH_P);
            mPrefsEditor.Remove(PREFERENCE_NAMA_TIMER);
            mPrefsEditor.Commit();
        }

        //Waktu server; sebelum disimpan, jam perangkat
        public void saveDateTime(int year, int month, int day, int hour, int minute, int second)
        {
            // Numbers are stored as unpadded decimal text, so May is "5" and not "05". Readers
            // must parse them back.
            mPrefsEditor.PutString(PREFERENCE_YEAR, year + "");
            mPrefsEditor.PutString(PREFERENCE_MONTH, month + "");
            mPrefsEditor.PutString(PREFERENCE_DAY, day + "");
            mPrefsEditor.PutString(PREFERENCE_HOUR, hour + "");
            mPrefsEditor.PutString(PREFERENCE_MINUTE, minute + "");
            mPrefsEditor.PutString(PREFERENCE_SECOND, second + "");
            mPrefsEditor.Commit();
        }
        public void hapusDateTime()
        {
            mPrefsEditor.Remove(PREFERENCE_YEAR);
            mPrefsEditor.Remove(PREFERENCE_MONTH);
            mPrefsEditor.Remove(PREFERENCE_DAY);
            mPrefsEditor.Remove(PREFERENCE_HOUR);
            mPrefsEditor.Remove(PREFERENCE_MINUTE);
            mPrefsEditor.Remove(PREFERENCE_SECOND);
            mPrefsEditor.Commit();
        }
        /// <summary>
        /// When nothing is stored, each getter reads DateTime.Now separately at the moment it is
        /// called.
        /// </summary>
        public string getYear() { return mSharedPrefs.GetString(PREFERENCE_YEAR, DateTime.Now.Year + ""); }
        public string getMonth() { return mSharedPrefs.GetString(PREFERENCE_MONTH, DateTime.Now.Month + ""); }
        public string getDay() { return mSharedPrefs.GetString(PREFERENCE_DAY, DateTime.Now.Day + ""); }
        public string getHour() { return mSharedPrefs.GetString(PREFERENCE_HOUR, DateTime.Now.Hour + ""); }
        public string getMinute() { return mSharedPrefs.GetString(PREFERENCE_MINUTE, DateTime.Now.Minute + ""); }
        public string getSecond() { return mSharedPrefs.GetString(PREFERENCE_SECOND, DateTime.Now.Second + ""); }

        public void saveWaktuBid(DateTime tanggal, int hour, int minute, int second)
        {
            // Stored as one string: the date as yyyy-MM-dd HH:mm:ss, then '|', then the three
            // numbers unpadded and joined by ':', so 7, 5 and 9 become "7:5:9".
            mPrefsEditor.PutString(PREFERENCE_WAKTU_BID, tanggal.ToString("yyyy-MM-dd HH:mm:ss") + "|" + hour + ":" + minute + ":" + second);
            mPrefsEditor.Commit();
        }
        public void hapusWaktuBid()
        {
            mPrefsEditor.Remove(PREFERENCE_WAKTU_BID);
            mPrefsEditor.Commit();
        }

        //Soal T.I.M
        public void saveSoalTim(string soal)
        {
            // Stored exactly as given. getSoalTim returns an empty string once hapusSoalTim has
            // run.
            mPrefsEditor.PutString(PREFERENCE_SOAL_TIM, soal);
            mPrefsEditor.Commit();
        }
        public string getSoalTim() { return mSharedPrefs.GetString(PREFERENCE_SOAL_TIM, ""); }
        public void hapusSoalTim()
        {
            mPrefsEditor.Remove(PREFERENCE_SOAL_TIM);
            mPrefsEditor.Commit();
        }
        public void saveNomorSoalTIM(string nomor)
        {
            // Also stored as text. The empty-string default means no number is saved.
            mPrefsEditor.PutString(PREFERENCE_NOMOR_SOAL_TIM, nomor);
            mPrefsEditor.Commit();
        }
        public string getNomorSoalTIM() { return mSharedPrefs.GetString(PREFERENCE_NOMOR_SOAL_TIM, ""); }
        public void hapusNomorSoalTim()
        {
            mPrefsEditor.Remove(PREFERENCE_NOMOR_SOAL_TIM);
            mPrefsEditor.Commit();
        }
    }
}
