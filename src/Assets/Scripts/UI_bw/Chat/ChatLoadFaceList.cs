/*
 * Builds the face picker once, on the first enable. It clears the page and instantiates the face
 * atlas to fill ChatConfig_bw's key tables. It then creates one button per face code in a
 * fifteen-column grid, wiring each button to send its code to m_target. Later enables return at
 * once.
 */
using UnityEngine;

public class ChatLoadFaceList : MonoBehaviour
{

    
    private bool m_bInit = false;  //是否初始化完毕

    public GameObject[] m_faceList;

    public GameObject m_faceIconResource;   //连接表情的图片

    public GameObject m_faceButtonProfeb;   //表情button的样式

    public GameObject m_parentPage;         //parent

    public GameObject m_target;


    /// <summary>
    /// Cell size used for the grid steps in OnEnable.
    /// </summary>
    private float m_iconWidth = 46;
    private float m_iconHeight = 47;
    private float m_space = 5;
    private int m_maxCol = 15;



	// Use this for initialization
	void Start () {
    
        

	}
    void Awake()
    {
    }


    void OnEnable()
    {
        if (m_bInit)
        {
            return;
        }
        m_faceList = new GameObject[0];
        if (m_parentPage)
        {
            // Removes whatever the page already holds before new buttons are added.
            NGUITools.RemoveChild(m_parentPage.transform);
        }

        GameObject go = (GameObject)GameObject.Instantiate(m_faceIconResource);
        
        //初始化
        Singleton<ChatConfig_bw>.Instance.InitFaceKeyDictList(go.GetComponent<UIAtlas>());

        int count = ChatConfig_bw.mKeyList.Count;        

        GameObject[] retList = new GameObject[count];

        for (int i = 0; i < count; ++i)
        {            
            string k = ChatConfig_bw.mKeyList[i];
            // Row-major order: index 17 gives row 1, column 2.
            int row = i / m_maxCol;
            int col = i % m_maxCol;


            GameObject goface = (GameObject)GameObject.Instantiate(m_faceButtonProfeb);
            goface.transform.parent = m_parentPage.transform;

            Vector3 pos = goface.transform.localPosition;
            // x starts at -365 and steps by 52 (46 + 6); y starts at 43 and steps down by 52 (47 +
            // 5). Index 17 gives x = -261, y = -9.
            pos.x = col * (m_iconWidth + (float)6) + (-365);
            pos.y = 43 - (row * (m_iconHeight + 5));
			pos.z = -1;
			goface.transform.localPosition = pos;
            

            Vector3 scale = goface.transform.localScale;
            scale.x = 1;
            scale.y = 1;
            goface.transform.localScale = scale;
            // On click the button forwards m_key to m_target through SendMessage.
            goface.GetComponent<ChatFaceButtonMessage>().m_target = m_target;
            goface.GetComponent<ChatFaceButtonMessage>().m_key = k;

            UISprite faceSprite = goface.GetComponentInChildren<UISprite>();

            faceSprite.spriteName = ChatConfig_bw.FaceKeyDict[k];

            retList[i] = goface;

            
        }

        m_faceList = retList;
        m_bInit = true;
          
    }



	// Update is called once per frame
	void Update () {
    
	}
}
