/// <summary>
/// NPC data object: public fields _id and _tex_2, also wrapped by ID and Tex_2.
/// </summary>
public class NpcPojo_bw : BasePojo_bw
{
    public NpcPojo_bw():base(){}
    public int _id;
    public int ID
    {
        get { return this._id; }
        set { this._id = value; }
    }

    public string _tex_2;

    public string Tex_2
    {
        get { return _tex_2; }
        set { _tex_2 = value; }
    }

}
