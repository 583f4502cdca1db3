/// <summary>
/// Lazily builds one shared instance on first GetInstance; DestroyInstance clears it, so the next
/// call rebuilds.
/// </summary>
public class Singleton {

	private Singleton () {
		instance=this;
	}
	private static Singleton instance=null;
	public static Singleton GetInstance()
	{
		if(instance==null)
		{
			instance=new Singleton();
		}
		return instance;
	}
	
	public static void DestroyInstance()
	{
		instance=null;
	}

}
