/// <summary>
/// Per-level data for the ten levels, indexed from 0, and the level being played.
/// </summary>
public class selectlevel
{
	public static int[] maxgoods = new int[] { 5, 5, 6, 6, 7, 7, 8, 8, 9, 10 };
	public static int[] mingoods = new int[] { 3, 3, 4, 4, 4, 5, 5, 6, 6, 7 };
	public static int[] kkmaxtimearr = new int[] { 180, 180, 200, 200, 220, 220, 240, 240, 260, 300 };
	public static int goodscount;
	public static int kkmaxtime;
	public static int kkcurrentlevel;
	public static string kklevelname;
}
