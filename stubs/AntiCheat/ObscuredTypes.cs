// Stand-in for Anti-Cheat Toolkit's ObscuredInt and ObscuredPrefs
// (CodeStage.AntiCheat.ObscuredTypes): no obfuscation, the plain value is kept.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        readonly int Value;

        ObscuredInt(int _Value)
        {
            Value = _Value;
        }

        public static implicit operator ObscuredInt(int _Value) { return new ObscuredInt(_Value); }
        public static implicit operator int(ObscuredInt _Value) { return _Value.Value; }
        public static ObscuredInt operator ++(ObscuredInt _Value) { return new ObscuredInt(_Value.Value + 1); }
        public override string ToString() { return Value.ToString(); }
    }

    /// <summary>Keeps its strings in PlayerPrefs under the same keys.</summary>
    public static class ObscuredPrefs
    {
        public static void SetString(string _Key, string _Value) { PlayerPrefs.SetString(_Key, _Value); }
        public static string GetString(string _Key) { return PlayerPrefs.GetString(_Key); }
    }
}
