/*
 * Owns the Photon UDP connection to the game server. It retries the connection once per second
 * and, once connected, logs in and asks for the hero's SP data. It also sends gift-code and
 * statistics requests, each built as a dictionary keyed by Item_Code bytes. Update pumps
 * peer.Service every frame, and that is what delivers the OnStatusChanged and OnOperationResponse
 * callbacks. Responses write straight into Hero.Myhero and open or update UI panels. Other scripts
 * reach the object through the static Instance set in Awake, checking it for null first.
 */
using System.Security;
using UnityEngine;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using CGProtocol;
public class PhotonGame : MonoBehaviour, IPhotonPeerListener
{
    public static PhotonGame Instance;
    // ==================
    protected PhotonPeer peer;
    [HideInInspector]
    [SerializeField]
    public string ServerAddress = "192.168.0.4:5055";
    [HideInInspector]
    [SerializeField]
    public const string PublicServerAddress = "203.0.113.10:5055";
    /// <summary>
    /// Read only in Awake: true picks ServerAddress, false picks PublicServerAddress. Changing it
    /// after Awake has no effect on CurrentServerAddress.
    /// </summary>
    public bool IsLocal = true;
    // ===============================
    protected string ServerApplication = "CGServer_bratelix";
    //base
    private string m_manufacturer = "mineNor_velrolio";
    //==========================
    void Awake() 
    {
        Instance = this;
        // Clears both connection flags, so RepeatingConnected starts with a fresh connect and then
        // the login sequence.
        Hero.Myhero.m_haveConnected = false;
        ServerConnected = false;
        Screen.showCursor = false;
        if (IsLocal)
        {
            CurrentServerAddress = ServerAddress;
        }
        else
        {
            CurrentServerAddress = PublicServerAddress;
        }
    }

    private string CurrentServerAddress { get; set; }

    public bool ServerConnected {get;set;}
    // Use this for initialization
    void Start () 
	{
        peer = new PhotonPeer(this, ConnectionProtocol.Udp);
        // Tries to connect right away. InvokeRepeating then repeats the check about once per
        // second, with the first repeat almost immediately at 0.001 s.
        RepeatingConnected();
        InvokeRepeating("RepeatingConnected", 0.001f, 1F);
    }
    void Update()
    {
        if (peer != null)
        {
            // Service dispatches incoming data and sends queued operations. Without it no callback
            // fires and ServerConnected never becomes true.
            peer.Service();
        }
        else
        {
            // Runs only when peer is null: it builds a new peer and starts a connection so that
            // later frames have a peer to service.
            peer = new PhotonPeer(this, ConnectionProtocol.Udp);
            Connected();
        }
    }
    void RepeatingConnected()
    {
        if (ServerConnected)
        {
            // While connected, Login and GetSP are sent again every second until the GetSP
            // response sets m_GettedSP. Each repeat sends another Login.
            if (!Hero.Myhero.m_GettedSP)
            {
                // The device's unique identifier and device name are sent as the AndroidNum and
                // AndroidName fields.
                Request_Login(SystemInfo.deviceUniqueIdentifier, SystemInfo.deviceName, @"TVJ", m_manufacturer, StaticDate.m_VersionID);
                Request_GetSP();
            }
        }
        else
        {
            Connected();
        }
    }
    void Connected()
    {
        try
        {
            // Connect only starts the attempt, and the result arrives later through
            // OnStatusChanged. A SecurityException goes to DebugReturn, which does nothing with
            // it.
            peer.Connect(CurrentServerAddress, ServerApplication);
        }
        catch (SecurityException e)
        {
            DebugReturn(DebugLevel.OFF, e.ToString());
        }
    }
    public void DebugReturn(DebugLevel m_lv, string m_str)
    {

    }
    // ==============client req========================    

    public void Request_Login(string m_str = "unknown",string m_name = "unknown",string m_platform = "unknown",string m_manufacturer = "mineNor", string m_versionID = "1.0.1")
    {
        // The server reads each value by the same Item_Code byte. The true argument to OpCustom
        // sends the operation reliably.
        Dictionary<byte, object> Loginchannel = new Dictionary<byte, object>();
        Loginchannel.Add((byte)Item_Code.AndroidNum, m_str);
        Loginchannel.Add((byte)Item_Code.AndroidName, m_name);
        Loginchannel.Add((byte)Item_Code.Platform, m_platform);
        Loginchannel.Add((byte)Item_Code.VersionID, m_versionID);
        Loginchannel.Add((byte)Item_Code.Manufacturer, m_manufacturer);
        peer.OpCustom((byte)Operation_Code.Login, Loginchannel, true);

    }
    // libao
    public void Request_Libao()
    {
        Dictionary<byte, object> ReqLibao = new Dictionary<byte, object>();
        // Sends only the number of cached gift entries, not the entries themselves.
        ReqLibao.Add((byte)Item_Code.LibaolistCount, Hero.Myhero.m_libaoList.Count);
        peer.OpCustom((byte)Operation_Code.GetLibao, ReqLibao, true);
    }
    //-----------
    public void Request_GetSP()
    {
        Dictionary<byte, object> ReqGetSP = new Dictionary<byte, object>();
        ReqGetSP.Add((byte)Item_Code.RoleID, Hero.Myhero.m_roleID);
        peer.OpCustom((byte)Operation_Code.GetSP, ReqGetSP, true);
    }
    // --------
    public void Request_QuitGame()
    {
        Dictionary<byte, object> reqQuitgame = new Dictionary<byte, object>();
        reqQuitgame.Add((byte)Item_Code.RoleID, Hero.Myhero.m_roleID);
        peer.OpCustom((byte)Operation_Code.QuitGame, reqQuitgame, true);
    }
    // --------check libao
    public void Request_CheckLibao(int m_libaoID)
    {
        Dictionary<byte, object> ReqCheckLibao = new Dictionary<byte, object>();
        ReqCheckLibao.Add((byte)Item_Code.RoleID, Hero.Myhero.m_roleID);
        ReqCheckLibao.Add((byte)Item_Code.LibaoID, m_libaoID);
        peer.OpCustom((byte)Operation_Code.LibaoCheck, ReqCheckLibao, true);
    }
    // ---------
    public void Update_TongjiRenshu(int m_tixing,int m_timu,int m_isBuy=0)
    {
        // The Update_Tongji methods share the RoleID, Tixing and Timu fields and differ only in
        // their last value and operation code. Omitted last values are sent as 0.
        Dictionary<byte, object> UpdateRenshu = new Dictionary<byte, object>();
        UpdateRenshu.Add((byte)Item_Code.RoleID, Hero.Myhero.m_roleID);
        UpdateRenshu.Add((byte)Item_Code.Tixing, m_tixing);
        UpdateRenshu.Add((byte)Item_Code.Timu, m_timu);
        UpdateRenshu.Add((byte)Item_Code.Isbuy, m_isBuy);
        peer.OpCustom((byte)Operation_Code.Tongji_renshu, UpdateRenshu, true);
    }
    public void Update_TongjiTili(int m_tixing, int m_timu,int m_tili=0)
    {
        Dictionary<byte, object> UpdateTili = new Dictionary<byte, object>();
        UpdateTili.Add((byte)Item_Code.RoleID, Hero.Myhero.m_roleID);
        UpdateTili.Add((byte)Item_Code.Tixing, m_tixing);
        UpdateTili.Add((byte)Item_Code.Timu, m_timu);
        UpdateTili.Add((byte)Item_Code.TiliNum, m_tili);
        peer.OpCustom((byte)Operation_Code.Tongji_tili, UpdateTili, true);
    }

    public void Update_TongjiDaoju(int m_tixing, int m_timu, int m_daoju = 0)
    {
        Dictionary<byte, object> UpdateDaoju = new Dictionary<byte, object>();
        UpdateDaoju.Add((byte)Item_Code.RoleID, Hero.Myhero.m_roleID);
        UpdateDaoju.Add((byte)Item_Code.Tixing, m_tixing);
        UpdateDaoju.Add((byte)Item_Code.Timu, m_timu);
        UpdateDaoju.Add((byte)Item_Code.DaojuID, m_daoju);
        peer.OpCustom((byte)Operation_Code.Tongji_daoju, UpdateDaoju, true);
    }
    // ---------



    //======================方法========================

    public void OnEvent(EventData eventData)
	{
	}
    public void OnOperationResponse(OperationResponse operationResponse)
	{
        // Acts on Login, GetLibao, LibaoCheck and GetSP. Regist and unknown codes are ignored, as
        // are failure codes other than the ones checked below.
        switch(operationResponse.OperationCode)
        {
            case (byte)Operation_Code.Login:
                if (operationResponse.ReturnCode == (short)Error_Code.OK)
                {
                    // Every later request sends this role id as RoleID. A request sent before
                    // login succeeds carries whatever m_roleID held before.
                    Hero.Myhero.m_roleID = (int)operationResponse.Parameters[(byte)Item_Code.RoleID];
                    Hero.Myhero.m_haveConnected = true;
                }
                else if(operationResponse.ReturnCode == (short)Error_Code.VersionError)
                {
                    if (UI_Error.Instance)
                    {
                        // A version mismatch opens the error panel in its VersionError mode. The
                        // hero stays marked as not connected.
                        UI_Error.Instance.setShow(true,(int)UI_Error.m_Error.VersionError);
                    }
                }
                
                break;
            case (byte)Operation_Code.Regist:
                break;

            case (byte)Operation_Code.GetLibao:
                if (operationResponse.ReturnCode == (short)Error_Code.OK)
                {
                    // The cache is filled only while it is empty. Later GetLibao responses keep
                    // the first list and only reopen the panel.
                    if (Hero.Myhero.m_libaoList.Count <= 0)
                    {
                        var libaolist = (Dictionary<byte, object>)operationResponse.Parameters[(byte)Item_Code.LibaoInfo];
                        Hero.Myhero.m_libaoList.Clear();
                        foreach(byte key in libaolist.Keys)
                        {
                            Dictionary<byte, object> libaoDict = libaolist[key] as Dictionary<byte, object>;
                            List<int> libaodata = new List<int>();
                            string jihuoma = (string)libaoDict[(byte)LibaoInfo_Code.Jihuoma];
                            int tilinum = (int)libaoDict[(byte)LibaoInfo_Code.TiliNum];
                            int daojunum = (int)libaoDict[(byte)LibaoInfo_Code.DaojuNum];
                            // Each entry is stored under its jihuoma as [tilinum, daojunum], so
                            // TiliNum 5 and DaojuNum 2 give [5, 2]. Readers rely on this index
                            // order.
                            libaodata.Add(tilinum);
                            libaodata.Add(daojunum);
                            Hero.Myhero.m_libaoList.Add(jihuoma,libaodata);
                        }
                    }
                    // show panels
                    if (UI_buytips_bratelix.Instance)
                    {
                        // Saves the focused button before the panel opens, so cancelling the exit
                        // dialog can return focus to it.
                        Hero.Myhero.m_lastBtn = UICamera.selectedObject;
                        UI_buytips_bratelix.Instance.SetShow(true);
                    }
                }
                else
                {
                    Debug.Log("nice");
                }
                    break;

            case (byte)Operation_Code.LibaoCheck:
                if (operationResponse.ReturnCode == (short)Error_Code.OK)
                {
                    // The server echoes the LibaoID, which is passed to the panel as text together
                    // with the success flag. The hero is saved after that.
                    int m_backlibaoID = (int)operationResponse.Parameters[(byte)Item_Code.LibaoID];
                    if (UI_buytips_bratelix.Instance)
                    {
                        UI_buytips_bratelix.Instance.GetlibaoServerReturn(true, m_backlibaoID.ToString());
                    }
                    Hero.Myhero.save();
                }
                else if (operationResponse.ReturnCode == (short)Error_Code.alreadyGet)
                {
                    int m_backlibaoID = (int)operationResponse.Parameters[(byte)Item_Code.LibaoID];
                    // An already-used code reports false to the panel with the same echoed id.
                    UI_buytips_bratelix.Instance.GetlibaoServerReturn(false, m_backlibaoID.ToString());
                }
                break;

            case (byte)Operation_Code.GetSP:
                if (operationResponse.ReturnCode == (short)Error_Code.OK)
                {
                    // long.TryParse leaves 0 in the field when the text is not a number. GetSP
                    // then runs with these times, and m_GettedSP stops the repeated requests in
                    // RepeatingConnected.
                    long.TryParse(operationResponse.Parameters[(byte)Item_Code.OnlineTime].ToString(),out Hero.Myhero.m_OnLineTime);
                    long.TryParse(operationResponse.Parameters[(byte)Item_Code.OfflineTime].ToString(), out Hero.Myhero.m_OffLineTime);
                    Hero.Myhero.GetSP();
                    Hero.Myhero.m_GettedSP = true;
                }
                break;

            default:

                break;
        }
	}

    public void OnStatusChanged(StatusCode statusCode)
    {
        switch (statusCode)
        {
            case StatusCode.Connect:
                // Only Connect and Disconnect change ServerConnected, and other status codes leave
                // it as it was. After a Disconnect, the next repeating check calls Connected
                // again.
                ServerConnected = true;
                break;
            case StatusCode.Disconnect:
                ServerConnected = false;
                break;
            default:
                break;
        }
    }

}
