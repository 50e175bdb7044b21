// Stand-in for Anti-Cheat Toolkit's ObscuredInt (CodeStage.AntiCheat.ObscuredTypes): holds the plain value in one public field the save serializer stores.
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		public int value;

		public static implicit operator ObscuredInt(int value) { return new ObscuredInt { value = value }; }
		public static implicit operator int(ObscuredInt value) { return value.value; }
		public static ObscuredInt operator ++(ObscuredInt a) { return a.value + 1; }
		public static ObscuredInt operator --(ObscuredInt a) { return a.value - 1; }
		public override string ToString() { return value.ToString(); }
	}
}
