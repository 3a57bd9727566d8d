public enum ELoadType {
	/// <summary>
	/// The codes start at 1: 1 replaces and 2 stacks.
	/// </summary>
	Replace = 1, //替换
	Add = 2, //叠加
}
