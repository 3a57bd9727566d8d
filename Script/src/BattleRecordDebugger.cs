/*
 * Fetches a stored battle record by id, decodes it into a BattleData, and then either replays it
 * through SYSBattleSystem or turns it into a test case on disk. The Inspector fields m_UrlRegion,
 * m_RecordId and m_FromDefenceView feed the button handlers. Each handler checks the id, picks an
 * endpoint and starts a coroutine. When the battle-center coroutine gets a path, it runs the
 * battle in check-data mode and fills one folder per record with the raw record, a per-frame state
 * dump and copies of the battle CSV tables. The PVP path reads raw protobuf bytes from a form post
 * and only replays them.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using System.Text;
using UnityEngine;
using Pixysoft.Json;
using sanguoprotocol;
using ProtoBuf;
using ProtoBuf.Meta;

public class BattleRecordDebugger : MonoBehaviour
{
    private const string LAN_URL = "http://192.168.0.47:8085/brecordcenter/get_brecord_body";
    private const string A8_URL = "https://review.battlerecords.example/brecordcenter/get_brecord_body";
    private const string JP_URL = "https://jp.battlerecords.example/brecordcenter/get_brecord_body";
    /// <summary>
    /// Side values compared against LogicDllInterface.GetSideAPI to decide whether a unit's morale
    /// goes into the red or the blue column of CheckData.
    /// </summary>
    private const int CAMP_RED = 0;
    private const int CAMP_BLUE = 1;
    /// <summary>
    /// Maps each region choice to its endpoint. The handlers index this with m_UrlRegion, so a
    /// region with no entry here makes the lookup throw KeyNotFoundException.
    /// </summary>
    private Dictionary<BattleRecordURLRegion, string> m_URLDict = new Dictionary<BattleRecordURLRegion, string>()
    {
        { BattleRecordURLRegion.LAN_URL, LAN_URL },
        { BattleRecordURLRegion.A8_URL, A8_URL },
        { BattleRecordURLRegion.JP_URL, JP_URL },
    };

    public BattleRecordURLRegion m_UrlRegion;
    public string m_RecordId = "";
    public bool m_FromDefenceView;

    /// <summary>
    /// Writes the stream's whole buffer to a new or truncated file. ToArray copies all contents
    /// regardless of Position, so a stream the deserializer has already read to the end is still
    /// written in full.
    /// </summary>
    public void WriteMemStream2File(ref MemoryStream kStream, string strFileName)
    {
        FileStream kDestStream = new FileStream(strFileName, FileMode.Create);
        kDestStream.Write(kStream.ToArray(), 0, (int)kStream.Length);
        kDestStream.Close();
    }

    /// <summary>
    /// Cuts a float to nNum decimals by scaling, flooring and scaling back, then formats it as N6,
    /// which always shows six places and adds culture group separators. Example: 1.23456789 scales
    /// to about 1234567.9, floors to 1234567 and prints as 1.234567. Flooring moves negatives
    /// downward, so -0.5000004 prints as -0.500001.
    /// </summary>
    public string DecimalTrim(float fInput, int nNum = 6)
    {
        fInput *= Mathf.Pow(10, nNum);
        fInput = Mathf.Floor(fInput);
        fInput /= Mathf.Pow(10, nNum);
        return string.Format("{0:N6}", fInput);
    }

    /// <summary>
    /// Posts the record id to the battle center and unwraps and decodes the record. It replays the
    /// record when strSTPath is empty and otherwise builds an ST case under strSTPath.
    /// </summary>
    public IEnumerator RequestDisplayBattleFromBattleCenter(
        string url,
        string battleId,
        bool fromDefenceView,
        string strSTPath = "")
    {
        // The id goes in unquoted, so it must be numeric text: id 42 gives {"id":42,"is_test":0}.
        string strPostData = "{\"id\":" + battleId + ",\"is_test\":0}";
        byte[] postData = System.Text.Encoding.UTF8.GetBytes(strPostData);
        WWW www = new WWW(url, postData);
        yield return www;
        // Any request error logs and ends the coroutine before the response is parsed.
        while (!www.isDone || !string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("Network Request Failed!");
            yield break;
        }
        CommonJsonModel jsonBatteData = new CommonJsonModel(www.text);
        // The record is a base64 string under data.battledata in the JSON reply.
        string strBattleData = jsonBatteData.GetModel("data").GetValue("battledata");
        // Backslashes are removed so JSON escapes such as \/ become plain base64 characters; text
        // that is still not valid base64 throws FormatException on the next line.
        strBattleData = strBattleData.Replace("\\", string.Empty);
        MemoryStream kStream = new MemoryStream(System.Convert.FromBase64String(strBattleData));
        // The protobuf body is read with the shared serializer in NetReciever; this same stream is
        // written to disk later as BattleData.
        BattleData battledata = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(BattleData)) as BattleData;
        if (battledata == null)
        {
            Debug.LogError("Battle Data Is Broken");
        }
        // For defender view, the attacker id is set to 1234 and the defender id to the local
        // player's id. This happens before both replay and check-data generation.
        if (fromDefenceView)
        {
            battledata.attack.pid = 1234;
            battledata.defence.pid = PlayerData.Instance().GetPlayerID();
        }
        // One frame to show the black screen
        yield return null;
        if (strSTPath == string.Empty)
        {
            Singleton<SYSBattleSystem>.Instance().WatchRecord(battledata, false);
        }
        else
        {
            // The case folder name is the region enum name plus the id, e.g. LAN_URL and 42 give
            // strSTPath + "LAN_URL_42".
            string strCaseName = m_UrlRegion + "_" + battleId;
            string strPrjPath = strSTPath + strCaseName;
            DirectoryInfo dir = new DirectoryInfo(strPrjPath + "\\data");
            // Creating the data subfolder also creates the case folder itself, which the file
            // writes below rely on.
            dir.Create();
            // Write BattleData
            WriteMemStream2File(ref kStream, strPrjPath + "\\BattleData");
            // Write CheckData, serial exec
            {
                // Switches the record to check-data mode and runs it synchronously. The verify
                // frame count and frame data are read only after both Fight and DoServerVerify
                // have returned.
                battledata.runmode = (int)RunMode.RUNMODE_GEN_CHECKDATA;
                Singleton<SYSBattleSystem>.Instance().Fight(battledata, false);
                LogicDllInterface.DoServerVerify();
                int verifyCount = LogicDllInterface.GetVerifyFrameCount();
                int globalId = -1;
                int stateId = 0;
                float HP = 0, Wu = 0, Zhi = 0, posx = 0, posy = 0, morale = 0;
                string frame = string.Empty;
                string content = string.Empty;
                // Each frame becomes a header line "index redMorale blueMorale", then two lines
                // per unit: "globalId stateId HP Wu Zhi" with the stats cut to ints, and "posx
                // posy" with six decimals. A blank line ends the frame.
                for (int i = 0; i < verifyCount; i++)
                {
                    frame = string.Empty;
                    int count = LogicDllInterface.GetVerifyFrameDataCount(i);
                    float redMorale = 0;
                    float blueMorale = 0;
                    for (int j = 0; j < count; j++)
                    {
                        LogicDllInterface.GetVerifyData(i, j, ref globalId, ref stateId, ref HP, ref Wu, ref Zhi, ref posx, ref posy, ref morale);
                        // Keeps the morale of the first red unit whose morale is nonzero, and
                        // stays 0 if every red entry in the frame reports 0; blue works the same
                        // way.
                        if (redMorale == 0 && LogicDllInterface.GetSideAPI(globalId) == CAMP_RED)
                        {
                            redMorale = morale;
                        }
                        else if (blueMorale == 0 && LogicDllInterface.GetSideAPI(globalId) == CAMP_BLUE)
                        {
                            blueMorale = morale;
                        }
                        frame += globalId + " " + stateId + " " + (int)HP + " " + (int)Wu + " " + (int)Zhi + "\n"
                            + DecimalTrim(posx, 6) + " " + DecimalTrim(posy, 6) + "\n";
                    }
                    content += i + " " + DecimalTrim(redMorale, 6) + " ";
                    content += DecimalTrim(blueMorale, 6) + "\n" + frame + "\n";
                }
                // Encoding.Default depends on the machine, so the CheckData bytes follow that
                // machine's default text encoding.
                MemoryStream kCheckDataStream = new MemoryStream(Encoding.Default.GetBytes(content));
                WriteMemStream2File(ref kCheckDataStream, strPrjPath + "\\CheckData");

            }
            // Copy CSV
            string strRootPath = System.IO.Path.GetFullPath("..");
            List<string> kDataFiles = new List<string>();
            kDataFiles.Add("CSVDamageFormula");
            kDataFiles.Add("CSVSkillCondition");
            kDataFiles.Add("CSVSkill");
            kDataFiles.Add("CSVSkillTarget");
            kDataFiles.Add("CSVPassiveSkill");
            kDataFiles.Add("CSVPathDef");
            kDataFiles.Add("CSVRestraint");
            kDataFiles.Add("CSVSpecialAttack");
            kDataFiles.Add("CSVZhanfa");
            kDataFiles.Add("CSVBattleWeather");
            kDataFiles.Add("CSVBattlefield");
            kDataFiles.Add("CSVEquipmentGolem");
            kDataFiles.Add("CSVJianghunAccumulate");
            kDataFiles.Add("CSVServerConfig");
            kDataFiles.Add("CSVPreCond");
            // Copies each listed table from the client's development CSV folder, located relative
            // to the parent of the current working directory, into the case's Data folder and
            // overwrites older copies. A missing source file throws and ends the coroutine.
            for (int i = 0; i < kDataFiles.Count; ++i)
            {
                File.Copy(strRootPath + "\\Client\\Assets\\AssetResources\\ExternalResource\\_Dev\\CSV\\" + kDataFiles[i] + ".csv", strPrjPath + "\\Data\\" + kDataFiles[i] + ".csv", true);
            }
            Debug.LogError("ST Case " + strCaseName + " generate success!\n");
        }
    }

    /// <summary>
    /// Replays a record from the PVP service. The form fields name the GETBRECORD action and the
    /// battle id, and the response body is the raw protobuf record with no JSON or base64 wrapper.
    /// </summary>
    private IEnumerator RequestDisplayBattleFromPvp(
    string url,
    string battleId,
    bool fromDefenceView)
    {
        WWWForm wwwForm = new WWWForm();
        wwwForm.AddField("m", "GETBRECORD");
        wwwForm.AddField("battleid", battleId);
        WWW www = new WWW(url, wwwForm);
        yield return www;
        while (!www.isDone || !string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("Network Request Failed!");
            yield break;
        }
        MemoryStream kSteam = new MemoryStream(www.bytes);
        BattleData battledata = NetReciever.m_kSerializer.Deserialize(kSteam, null, typeof(BattleData)) as BattleData;
        if (fromDefenceView)
        {
            battledata.attack.pid = 1234;
            battledata.defence.pid = PlayerData.Instance().GetPlayerID();
        }
        // One frame to show the black screen
        yield return null;
        Singleton<SYSBattleSystem>.Instance().WatchRecord(battledata, false);
    }

    /// <summary>
    /// Replays record m_RecordId from the endpoint chosen by m_UrlRegion.
    /// </summary>
    public void OnClickBattleCenterGo()
    {
        if (string.IsNullOrEmpty(m_RecordId))
        {
            Debug.LogError("Record id should not be 0");
            return;
        }
        string url = m_URLDict[m_UrlRegion];
        StartCoroutine(RequestDisplayBattleFromBattleCenter(url, m_RecordId, m_FromDefenceView));
    }

    public void OnClickPVPGo()
    {
        if (string.IsNullOrEmpty(m_RecordId))
        {
            Debug.LogError("Record id should not be 0");
            return;
        }
        string url = "http://pvp.battlerecords.example/battlerecord.php";
        StartCoroutine(RequestDisplayBattleFromPvp(url, m_RecordId, m_FromDefenceView));
    }

    /// <summary>
    /// Builds one ST case for m_RecordId under Bin\ST, beside the parent of the working directory.
    /// </summary>
    public void OnGenerateSTGo()
    {
        if (string.IsNullOrEmpty(m_RecordId))
        {
            Debug.LogError("Record id should not be 0");
            return;
        }
        string strSTPath = System.IO.Path.GetFullPath("..") + "\\Bin\\ST\\";
        string url = m_URLDict[m_UrlRegion];
        StartCoroutine(RequestDisplayBattleFromBattleCenter(url, m_RecordId, m_FromDefenceView, strSTPath));
    }

    /// <summary>
    /// Reads Bin\BT\BackTest.txt line by line and treats each line as a record id. Every line
    /// starts its own coroutine at once, so all requests run together and each writes its own case
    /// folder under Bin\BT. Empty lines are not skipped.
    /// </summary>
    public void OnGenerateBTGo()
    {
        string url = m_URLDict[m_UrlRegion];
        string strBTPath = System.IO.Path.GetFullPath("..") + "\\Bin\\BT\\";
        string btFile = strBTPath + "BackTest.txt";
        FileStream fs = new FileStream(btFile, FileMode.Open, FileAccess.Read);
        StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);
        string strReport;
        while ((strReport = sr.ReadLine()) != null)
        {
            StartCoroutine(RequestDisplayBattleFromBattleCenter(url, strReport, m_FromDefenceView, strBTPath));
        }
        fs.Close();
        sr.Close();
    }
}
