namespace nsoftware.InSP{
	/// <summary>
	/// See <see cref="SPColumn.UpdateOp"/>.
	/// </summary>
	public enum ColumnUpdateOps {
		cmoAdd = 0,
		cmoDelete = 1,
		cmoUpdate = 2,
	}

}
