/// <summary>
/// 对应 OperationType
/// </summary>
public enum EOperationType {
	/// <summary>
	/// The codes are 1 for upgrade and 2 for decompose.
	/// </summary>
	EOT_Upgrade = 0x01,
	EOT_Descompose = 0x02,
}
