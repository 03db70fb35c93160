// Small working replacement for the anti-cheat toolkit's ObscuredInt and ObscuredPrefs: the int is
// kept XORed with a random key in memory; the prefs are stored through PlayerPrefs.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        static int NewKey = new System.Random().Next();
        int Key;
        int Hidden;

        public static implicit operator ObscuredInt(int _Value)
        {
            return new ObscuredInt { Key = NewKey, Hidden = _Value ^ NewKey };
        }

        public static implicit operator int(ObscuredInt _Value)
        {
            return _Value.Hidden ^ _Value.Key;
        }

        public static ObscuredInt operator --(ObscuredInt _Value) { return (int)_Value - 1; }

        public override string ToString()
        {
            return ((int)this).ToString();
        }
    }

    public static class ObscuredPrefs
    {
        public static int GetInt(string key) { return PlayerPrefs.GetInt(key); }
        public static string GetString(string key) { return PlayerPrefs.GetString(key); }
        public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
        public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }
        public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
        public static void DeleteAll() { PlayerPrefs.DeleteAll(); }
    }
}
