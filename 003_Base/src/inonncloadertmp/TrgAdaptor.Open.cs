namespace inonncloadertmp
{
	public partial class TrgAdaptor
	{
		/// <summary>
		/// code（局番）の通信を開く。通信 ID は局番そのもので、Id に返す。
		/// </summary>
		public void Open()
		{
			this.id = this.code;
			this.idValue = this.code;
			this.isOpen = true;
		}
	}
}
