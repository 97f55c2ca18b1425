/// <summary>
/// Plain holder for a monster entry: a name that defaults to empty, a scene id, an id and a count.
/// </summary>
public class MonsterData_bw
{
	public string name = string.Empty;
	public int sceneid;
	public int ID;
	public int num;
}
