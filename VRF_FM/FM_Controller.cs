/*
 * Binds controller-unit controls on a host form to the rows of a controller table for the current
 * series. The host form comes in through OwnerForm and must be set before InitializeControl,
 * because the unit controls are found by name inside it. InitializeControl saves data and counts
 * the indoor units, then sets up one unit control per table row. redispCntrllrID, called
 * separately, asks every unit control on a given form to redisplay its spec.
 */
using System.Windows.Forms;
using System.Data;
using NewVRF;
using STC_GLB = ClsSTC_GLB.STC_GLB;


namespace VRF_FM
{
  public class FM_Controller
  {
    //--------フォームのプロパティ定義-----Start
    public Form OwnerForm
    {
      set
      {
        gForm = value;
      }
    }
    //***************************

    // フォームのインスタンスを生成
    Form gForm = new Form();

    /// <summary>
    /// コントローラーユニットの作成。
    /// </summary>
    /// <param name="pi_Kind"></param>
    public void InitializeControl(int pi_Kind)
    {

      STC_GLB.mgo_Dba.SaveData2MDB(Utils._Series, false);

      int IndoorNos = STC_GLB.mgo_Dba.get_AllIndoorNos(Utils._Series, "");

      // ⑤ コントローラーテーブルを読む。
      DataTable DataTbl;
      DataTbl = STC_GLB.mgo_Dba.Get_ControllerMS(Utils._Series);

      for (int i = 0; i < DataTbl.Rows.Count; ++i)
      {
        int lo_cntIdx = STC_GLB.Cnvrt_int(0, DataTbl.Rows[i]["DispOrder"].ToString());

        // The row's DispOrder picks the control, so DispOrder 3 sets up the control named
        // FM_ControllerUnit3.
        FM_ControllerUnit owrk_UnitObj = ContrlrObj(lo_cntIdx);
        owrk_UnitObj.CntrllrID = STC_GLB.Cnvrt_int(0, DataTbl.Rows[i]["CntrllrID"].ToString());
        if (pi_Kind == 2)
        {
          // Only kind 2 sets the owner form, and this cast throws unless the host form is an
          // FM_Controller_Form.
          owrk_UnitObj.FM_OwnerForm = (FM_Controller_Form)gForm;
        }
        owrk_UnitObj.IndoorNos = IndoorNos;
        owrk_UnitObj.Series = Utils._Series;
        int lo_btnMsg_No = STC_GLB.Cnvrt_int(0, DataTbl.Rows[i]["btnMsg_No"].ToString());
        // A btnMsg_No of 0 hides the unit's button, and any other value shows it.
        if (lo_btnMsg_No == 0)
          owrk_UnitObj.ButtonVisible = false;
        else
          owrk_UnitObj.ButtonVisible = true;
        owrk_UnitObj.Visible = true;
      }
    }

    /// <summary>
    /// コントローラオブジェクトを返す
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    FM_ControllerUnit ContrlrObj(int index)
    {
      // Find also searches nested controls, and indexing [0] throws when no control has that name.
      return (FM_ControllerUnit)(gForm.Controls.Find(string.Format("FM_ControllerUnit{0}", index), true)[0]);
    }

    //************************************************************************************
    /// <summary>
    /// 引数のフォームのコントロールのうち
    /// FM_ControllerUnitにキャストできるコントロールのCntroulerIDを再設定する
    /// </summary>
    /// <param name="pf_DispForm"></param>
    public void redispCntrllrID(Form pf_DispForm)
    {
      Control[] cons = Utils.GetAllControls(pf_DispForm);
      foreach (Control CI in cons)
      {
        if (CI is FM_ControllerUnit)
        {
          ((FM_ControllerUnit)CI).reDispSpec();
        }
      }
    }
    //************************************************************************************

  }
}
