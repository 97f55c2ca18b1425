/*
 * Switches one pair of input labels and one enter button among three login-screen modes: username
 * login, phone login with a verification code, and account registration. Each mode rewires the
 * UIButtonMessage on EnterBtn, and on loginAndRegisterGo, to a different receiver and method, and
 * swaps sprites, texts and the kefuLabel height. Text typed in one mode is stashed in the _Str
 * fields and restored on switching back. Start opens username mode. In phone mode, Update runs a
 * 60-second countdown on the verification button, and the enter action validates both fields
 * before calling PluginMgr's phone login.
 */
using UnityEngine;
public class PhoneNumBindMgr : MonoBehaviour
{

    //登录页组件
    public LoginUI_bw loguiUI;
    public UIRadioButton[] radioBtns;
    public UILabel pnLabel;//账号、手机号
    public UISprite pnSprite;
    public UILabel vnLabel;//密码、验证码
    public UISprite vnSprite;
    public GameObject VerfityBtn;
    public UISprite VerfitySprite;
    public UILabel VerfityLabel;
    public GameObject EnterBtn;	
	public UILabel EnterLabel;
	
	/// <summary>
	/// Set when a code is requested; while true, Update counts verfityBtnCdTime down and restores
	/// the button once it goes below zero.
	/// </summary>
	private bool verfityBtnCd=false;
	private float verfityBtnCdTime=0f;
	private string vncode;
	/// <summary>
	/// Static, so it keeps the number from the last phone login attempt where other code can read
	/// it through the type.
	/// </summary>
	public static string phnum=string.Empty;
	public GameObject loginAndRegisterGo;
	public UILabel loginAndRegisterLabel;
	public UILabel kefuLabel;
	/// <summary>
	/// _StrName/_StrPassword hold the account-mode texts while another mode owns the labels;
	/// _StrNumber/_StrCode hold the phone-mode texts.
	/// </summary>
	public string _StrName=string.Empty;
	public string _StrPassword=string.Empty;
	public string _StrNumber=string.Empty;
	public string _StrCode=string.Empty;
	
    // Use this for initialization
    void Start ()
    {
		OnCKUserNameLoginBtnClick();
    }
	
	// Update is called once per frame
	void Update ()
	{
		if(verfityBtnCd)
		{
			verfityBtnCdTime-=Time.deltaTime;
			// The countdown starts at 60. The label shows truncated whole seconds, so 59.7 shows
			// "59s" and 0.4 shows "0s". The button comes back only after the time drops below
			// zero.
			if(verfityBtnCdTime<0)
			{
				VerfitySprite.spriteName="lanseanniua";
				// The collider was disabled when the code was requested; re-enabling it is what
				// makes the button clickable again.
				VerfityBtn.GetComponent<BoxCollider>().enabled=true;
				verfityBtnCd=false;
				VerfityLabel.text= ExlDataMgr.GetText(GCGameText_bw.GC_Text_9458);
			}
			else
			{
				int restcd=(int)verfityBtnCdTime;
				VerfityLabel.text=restcd+"s";
			}
		}
	}
	/// <summary>
	/// Wired to EnterBtn only in phone mode. The code is checked before the number. Each warning
	/// box needs an object named "Main" as its parent, so without one a failed check shows nothing.
	/// </summary>
	private void OnEnterGameClick()
	{
		 vncode=vnLabel.text;
         phnum=pnLabel.text;
		
		if(string.IsNullOrEmpty(vncode))
		{
			
			MessageBox mb = new MessageBox();
			GameObject uiRoot=null;
			if(GameObject.Find("Main")!=null)
			{
				uiRoot = GameObject.Find("Main");
				mb.ShowSingleBtn(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9460),uiRoot,() => {});
			}
		}
		else if(string.IsNullOrEmpty(phnum))
			{
                    MessageBox mb = new MessageBox();
					GameObject uiRoot = null;
					if(GameObject.Find("Main")!=null)
					{
						uiRoot = GameObject.Find("Main");
						mb.ShowSingleBtn(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9457), uiRoot,() => {});
		       		}
			}
		else {
					// The loading overlay opens before the plugin login call, with 10 as its
					// argument.
					LittleLoading.Open(10f);
					Singleton<PluginMgr>.Instance.CKLoginphonenumber(phnum,vncode,true);
		}
		
	}
	/// <summary>
	/// Accepts only strings of exactly 11 characters that all pass char.IsNumber. "12345678901"
	/// passes, a 10-character string fails on length, and "1234567890a" fails at index 10.
	/// </summary>
	private bool CheckPhNumber(string number)
	{
		if(number.Length!=11)
		{
			return false;
		}
		else
		{
			for(int i=0;i<11;i++)
			{
				if(char.IsNumber(number,i))
				{
					continue;
				}
				else
				{
				    return false;
				}
			}
		}
		return true;
	}
	private void OnGetVerfityCode()
	{
		if(!string.IsNullOrEmpty(pnLabel.text))
		{
			// An invalid number returns before any state changes, so the button stays enabled and
			// no countdown starts.
			if(!CheckPhNumber(pnLabel.text))
			{
				 MessageBox mb = new MessageBox();
				GameObject uiRoot=null;
				if(GameObject.Find("Main")!=null)
				{
					uiRoot = GameObject.Find("Main");
					mb.ShowSingleBtn("手机号码不正确！",uiRoot,() => {});
				}
				return;
			}
		   // The sprite turns grey and the collider is disabled, so no second request can be sent
		   // during the 60-second countdown.
		   VerfitySprite.spriteName="huise";
		   VerfityBtn.GetComponent<BoxCollider>().enabled=false;
		   Singleton<PluginMgr>.Instance.CKlogingetVerifyCode(pnLabel.text);
			verfityBtnCd=true;
			verfityBtnCdTime=60f;
			// Shows "60" with no "s" until the next Update rewrites the label.
			VerfityLabel.text=verfityBtnCdTime.ToString();
		}
		else
		{
			 MessageBox mb = new MessageBox();
				GameObject uiRoot=null;
				if(GameObject.Find("Main")!=null)
				{
					uiRoot = GameObject.Find("Main");
					mb.ShowSingleBtn(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9457), uiRoot,() => {});
				}
		} 
	}
	
	private void getVerifyCodeFailedCallback(string msg)
	{
		// Both callbacks only log the message with a fail or success tag.
		Debug.Log("获取手机登陆验证码：Fail"+msg);
	}
	private void getVerifyCodeSuccessCallback(string msg)
	{
		Debug.Log("获取手机登陆验证码：Succ"+msg);
	}
	
    /// <summary>
    /// 用户点击退出游戏时调用
    /// </summary>
    public void OnClickExit_bw()
    {
       Application.Quit();
    }
	
	/// <summary>
	/// Username mode. It re-shows every radio button, since register mode hides them, and checks
	/// the first one. It points loguiUI's account and password labels at this component's labels,
	/// so OnCKUsernameLogin on loguiUI reads the same inputs. At Start, _StrName and _StrPassword
	/// are still empty, so both labels are cleared.
	/// </summary>
	private void OnCKUserNameLoginBtnClick()
	{
		int index=0;
		if(radioBtns!=null)
		{
			foreach(UIRadioButton radioB in radioBtns)
			{
				radioB.gameObject.SetActive(true);
				if(index==0)
				{
					radioB.check=true;
				}
				index++;
			}
		}
        UIButtonMessage bMsg=EnterBtn.GetComponent<UIButtonMessage>();
        bMsg.target=  loguiUI.gameObject;
        bMsg.functionName="OnCKUsernameLogin";
		
	    loguiUI._LabelAccount=pnLabel;
        loguiUI._LabelPassword = vnLabel;
		_StrNumber=loguiUI._LabelAccount.text;
		_StrCode=loguiUI._LabelPassword.text;
		loguiUI._LabelAccount.text=_StrName;
		loguiUI._LabelPassword.text=_StrPassword;
		// The password is masked here; phone mode turns masking off so the code stays readable.
		loguiUI._LabelPassword.password=true;
		VerfityBtn.SetActive(false);
		pnSprite.spriteName="zhanghao";
		vnSprite.spriteName="mima";
		loginAndRegisterLabel.text="注册新账号>>";
		EnterLabel.text="进入游戏";
		loginAndRegisterGo.gameObject.SetActive(true);
        UIButtonMessage btnMsg=loginAndRegisterGo.GetComponent<UIButtonMessage>();
        btnMsg.target=this.gameObject;
        btnMsg.functionName="OnRegisterBtnClick";
		Vector3 kefuPos=kefuLabel.transform.position;
		// This is a world-space y value: -96 in username and register modes, -63 in phone mode,
		// where the register link is hidden.
		kefuPos.y=-96;
		kefuLabel.transform.position=kefuPos;
	}
    /// <summary>
    /// Phone mode. EnterBtn now targets this component's OnEnterGameClick. The account texts are
    /// saved and the phone texts are put back.
    /// </summary>
    void OnCKPhoneNumLoginBtnClick()
    {
        UIButtonMessage bMsg=EnterBtn.GetComponent<UIButtonMessage>();
        bMsg.target=this.gameObject;
        bMsg.functionName="OnEnterGameClick";
		VerfityBtn.SetActive(true);
		pnSprite.spriteName="cell phone media_1";
		vnSprite.spriteName="identifying code_1";
		loginAndRegisterLabel.text="注册新账号>>";
        EnterLabel.text="进入游戏";
		loginAndRegisterGo.gameObject.SetActive(false);
		Vector3 kefuPos=kefuLabel.transform.position;
		kefuPos.y=-63;
		kefuLabel.transform.position=kefuPos;
		_StrName=pnLabel.text;
		_StrPassword=vnLabel.text;
		pnLabel.text=_StrNumber;
		vnLabel.text=_StrCode;
		vnLabel.password=false;
    }
	/// <summary>
	/// Register mode. It saves the account texts, clears both labels, and hides the radio buttons.
	/// Its link now leads back to username mode, and EnterBtn calls OnCKUsernameRegister on
	/// loguiUI.
	/// </summary>
	private void OnRegisterBtnClick()
	{
		UIButtonMessage bMsg=EnterBtn.GetComponent<UIButtonMessage>();
        bMsg.target=loguiUI.gameObject;
        bMsg.functionName="OnCKUsernameRegister";
		
		loguiUI._LabelAccount=pnLabel;
        loguiUI._LabelPassword = vnLabel;
		_StrName=pnLabel.text;
		_StrPassword=vnLabel.text;
		loguiUI._LabelAccount.text=string.Empty;
		loguiUI._LabelPassword.text=string.Empty;
		VerfityBtn.SetActive(false);
		pnSprite.spriteName="zhanghao";
		vnSprite.spriteName="mima";
		loginAndRegisterLabel.text="账号登陆>>";
		EnterLabel.text="账号注册";
		if(radioBtns!=null)
		{
			foreach(UIRadioButton radioB in radioBtns)
			{
				radioB.gameObject.SetActive(false);
			}
		}
        UIButtonMessage btnMsg=loginAndRegisterGo.GetComponent<UIButtonMessage>();
        btnMsg.target=this.gameObject;
        btnMsg.functionName="OnCKUserNameLoginBtnClick";
		Vector3 kefuPos=kefuLabel.transform.position;
		kefuPos.y=-96;
		kefuLabel.transform.position=kefuPos;
	}
}
