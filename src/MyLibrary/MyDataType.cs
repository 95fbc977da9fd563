using UnityEngine;

///  <summary> 
///  9-IB 01:スクリプトファイル名と同じクラス名
///  9-IB 02:クラス継承はMonoBehaviour
///  </summary> 
namespace MyLibrary {
public class MyDataType : MonoBehaviour {
	///  <summary> 
	///  9-IC 01:クラス
	///  </summary> 
	public class KetaSu {
		public ulong Seisuu;
		public float Syousuu;
	} //C1 END
	/// <summary>
	/// setBm in MyMethod defaults to MainPanel when no target is passed.
	/// </summary>
	public enum EnumBtnTarget {
		Manager,
		MainPanel,
		Other,
		Self,
		Parrent
	} //En1 END
}
}
