/*
 * Holds the drawing state for equipment wiring diagrams: pens, fonts and brushes, the layout
 * offsets for each diagram kind, the target bitmap, and an undo history of indoor-unit and
 * remote-control settings. The constructor builds the drawing tools and an empty history. A caller
 * then picks one initialize_GraphicBias variant to set the layout and assigns bitMap, which
 * creates the Graphics surface used for drawing. set_drawTypePs loads per-series wiring strings,
 * current and leakage limits from master and project data. BackUp2Prv records snapshots, and
 * setting HistPointer copies a stored snapshot back into the live unit arrays.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Xml.Linq;

namespace NewVRF.Modure
{
    public partial class DrawWiring
    {
        /// <summary>
        /// Helper objects for data access and common routines. CFW supplies the project total-power
        /// row that set_drawTypePs reads.
        /// </summary>
        private DataAccess_Class DA = new DataAccess_Class();
        private CommonModule CM = new CommonModule();
        private CF_Wiring CFW = new CF_Wiring();
        private DataAccessIF_Class DIF = new DataAccessIF_Class();

        /// <summary>
        /// The executing assembly is the source for the image resources loaded through _rm.
        /// </summary>
        private Assembly g_asm = Assembly.GetExecutingAssembly();
        private ResourceManager _rm;
        /// <summary>
        /// Graphics surface bound to g_Bitmap. The bitMap setter recreates it whenever a new bitmap
        /// is assigned.
        /// </summary>
        private Graphics _g;
        private Bitmap g_Bitmap;
        #region "Bias
        //Unit
        private int gi_OutdrWidth;					//室外機画像横幅
        /// <summary>
        /// Image sizes and spacing in pixels. Each initialize_GraphicBias variant sets its own
        /// values for these before drawing.
        /// </summary>
        private int gi_Outdrheight;				    //室外機画像高
        private int gi_IndrWidth;					//室内機画像横幅
        private int gi_Indrheight;					//室内機画像高
        private int gi_BiasX;						//Ｘ偏差
        private int gi_BiasY;						//Y偏差
        private int gi_BiasIndrX;					//室内機画像間側面偏差
        private int gi_Pwidth;						//配管隙間幅
        private int gi_PHeight;						//配管重なり隙間
        private int gi_OutDrBiasX;					//室外機画像X偏差
        private int gi_OutDrBiasY;					//室外機画像Y偏差
        private int gi_OutrBitwn;					//室外機間隔
        private int gi_LnBiasX;						//線偏差Ｘ
        private int gi_LnBiasY;						//線偏差Ｙ
        private int gi_RCBiasY;						//ﾘﾓｺﾝ間Ｙ偏差
        private int gi_RCBiasX;						//ﾘﾓｺﾝ間X偏差
        private int gi_AutoPosx;                    //自動上位配線Ｘ位置
        private int gi_ML_UnitWidth;				//マルチ時室外横幅
        private int gi_HNzlX;						//縦結線Ｘ位置
        /// <summary>
        /// Only initialize_GraphicBias_ML sets gi_HNzlX and gi_HNzlY, and it uses four times
        /// gi_HNzlX when it computes gi_BiasX.
        /// </summary>
        private int gi_HNzlY;						//結線Ｙ高さ位置
        #endregion
        #region "structure"

        private CustomTool.IndoorWiredUnit g_AplFstIndrUnit;//Applicable_Fst_Indoor_Unit
        /// <summary>
        /// gi_WiredAuto is written through the WiredAuto property, which mirrors it into the
        /// outdoor data row.
        /// </summary>
        private int gi_OutdrNos;					//室外機の台数
        private int gi_WiredAuto;					//自動上位配線方向
        #endregion

        #region "Structures Define"


        #endregion
        #region "Pen & Brush"

        private Pen LiteBluePen;
        private Pen MagentaPen;
        private Pen CyanPen;

        private Font g_fnt7, g_fntX, g_fntX1, g_fntX2;
        private Brush g_Brush;
        private Brush g_WhiteBrush;
        private Brush g_DaishiBrush;
        private Brush g_RedBrush, g_BlackBrush;
        #endregion
        //2012/05/16
        #region "--Variables--"
        //就装置
        private DataRow gdtRow_Outdoor;				//室外機DataRow
        /// <summary>
        /// Outdoor rows to be wired, set through WirigOuters.
        /// </summary>
        private List<DataRow> gLst_WrngOutrs;       //結線対象室外機リスト
        //共通
        private CustomTool.IndoorWiredUnit[] g_IndrUnit;
        private DataView g_dtViwIndr;
        /// <summary>
        /// Remote-control slots as [slot, indoor]. The history code reads and writes slots 0 and 1
        /// for each indoor row, so the first dimension needs at least two entries.
        /// </summary>
        private CustomTool.RemoconUnit[,] g_RCUnit;
        private CustomTool.BranchBox[] g_BranchBox;
        private CustomTool.IndoorWiredUnit[] g_NWUnit;

        //保存
        private int g_HistPointer;
        /// <summary>
        /// g_IndrHist and g_RCHist are parallel lists: every add and remove in the history code
        /// changes both at the same index, so entry n of each belongs to the same snapshot.
        /// </summary>
        private List<structWiredUnit[]> g_IndrHist;
        private List<structRCUnit[,]> g_RCHist;

        /// <summary>
        /// When true, the WiredAuto and NoRcPermit setters store their values but skip the
        /// on-screen redraw.
        /// </summary>
        private bool gb_DXFMode;
        private long gl_DXFSeqNo;

        /// <summary>
        /// Read from the series master's drawType column. The WiredAuto setter redraws only when
        /// this is 0.
        /// </summary>
        private int gi_drawType;
        private double gd_MaxMCA;
        /// <summary>
        /// Indoor-unit cap from leakage-current data. 10000 stands in when the data gives no limit.
        /// </summary>
        private int gi_LeakPWNos;
        private int gi_IndrBoxWidth;
        private int gi_IndoorBoxSpace;

        private int gi_HrFlag;
        private CustomTool.RBPipeUnit[] g_RbUnit;
        private double[] gd_Rbcapa;
        private int gi_Rbwidth;
        private int gi_Rbheight;
        private int gi_RbImgHeight;
        private int[] gi_RbCnnctIdx;

        private int gi_rmFstidx;
        private int gi_rmLstidx;
        private int gi_rmLstItem;
        /// <summary>
        /// The NoRcPermit setter redraws only when this is 2.
        /// </summary>
        private int gi_LineMode;
        private bool gb_NoRc_Permit;
        #endregion
        private bool gb_IncludeDXK; //DXK接続ユニット
        private bool gb_ReportVRF; // レポート発行
        private int gi_SmlMLFlag;
        private int gi_SmlBiasX;
        private DataTable gdt_IndoorRcLine;
        private DataTable gdt_IndrOptn;
        private bool gb_PSSneed;
        private List<DataRow> gLst_Network;
        private CustomTool.RemoconUnit[,] g_NWRCUnit;
        private bool gb_multiPort_Indr;
        /// <summary>
        /// Position of a wiring error, exposed through WiringErr. It starts at -1, and NoRcPermit
        /// resets it to -1 before the FM check.
        /// </summary>
        private int gi_WrngErr = -1;
        private string gs_OutdrIdx = "";
        private string gs_OutDR_Model = "";
        #region 配線定義文字列

        private string gs_Series = "";
        private string gs_Y1Y2Y3 = "";
        private string gs_x1x2 = "";
        private string gs_LN = "";
        private string gs_Ps1 = "";                         //CA_XL CA_L1L2L3N
        private string gs_Ps2 = "";                         //	  CA_YL
        private string gs_L1L2L3N = "";
        private string gs_Braker = "";
        private string gs_SmlMLCblSize = "";
        
        private List<WireGroup> g_WiredGroup = new List<WireGroup>();   //結線リスト
        /// <summary>
        /// Each pen array holds one colour at three widths: index 0, 1 and 2 give widths 1, 2 and 3
        /// (ii + 1 in the constructor).
        /// </summary>
        private Pen[] Bluepen = new Pen[3];
        private Pen[] Redepen = new Pen[3];
        private Pen[] Greenpen = new Pen[3];
        private Pen[] Whitepen = new Pen[3];
        private Pen[] Graypen = new Pen[3];
        private Pen[] Blackpen = new Pen[3];
        private Pen dashBluPen = new Pen(Color.Blue);
        private Pen BlackPen1 = new Pen(Color.Black);
        private Pen dashGreenPen = new Pen(Color.Green);
        private Pen dashMagenta = new Pen(Color.Magenta);
        private Pen dashCyan = new Pen(Color.DarkCyan);
        private Pen dashBlack = new Pen(Color.Black);

        private double[] gd_PosX = new double[4];
        private double[] gd_PosY = new double[4];
        private string[] gs_Data = new string[4];
        private int[] gi_Param = new int[4];

        private int gi_WrngKind = 1;        //ＤＸＦ配線図1

        /// <summary>
        /// Index 0 is the narrow width and index 1 the wide one. The standard and heat-recovery
        /// initializers overwrite both and copy index 1 into gi_Pwidth.
        /// </summary>
        private int[] gi_Daishi = { 360, 490 };                      //横幅小と大
        private int gi_MxIndooNos = 5;                               //室内機最大台数
        private List<Point> gp_Nzl = new List<Point>();               //結線座標
        private int gi_RCMaxNos = 2;
        /// <summary>
        /// Returned as-is through errRCMaxNos.
        /// </summary>
        private int[] gi_errRCMaxNos = { 4, 2 };                            //エラー表示リモコンの接続可能台数
        private int gi_xRCBtween = 8;                                       //リモコン配線ｘ幅
        private int gi_yRCBias = 20;                                        //Y位置のBIAS
                                                                            //オプション関連
        private List<List<CustomTool.RcOptionUnit>> g_OptionUnits = new List<List<CustomTool.RcOptionUnit>>();
        #region clsMsg
        private string gs_WifiADPName = "";                                 //WiFiADP
        private string gs_DsgnRCName = "";                                  //DanRC
        #endregion

        #endregion
        #region "constructor"
        public DrawWiring()
        {
            // Looks up image resources by the base name NewVRF.Resources.ResourceGif inside this
            // assembly.
            _rm = new ResourceManager("NewVRF.Resources.ResourceGif", g_asm);

            // Builds all six pen arrays in one loop, since they share Bluepen's length of three.
            for (int ii = 0; ii < Bluepen.Length; ii++)
            {
                Bluepen[ii] = new Pen(Color.Blue, ii + 1);
                Redepen[ii] = new Pen(Color.Red, ii + 1);
                Greenpen[ii] = new Pen(Color.Green, ii + 1);
                Whitepen[ii] = new Pen(Color.White, ii + 1);
                Graypen[ii] = new Pen(Color.Gray, ii + 1);
                Blackpen[ii] = new Pen(Color.Black, ii + 1);
            }
            LiteBluePen = new Pen(Color.LightBlue, 3);
            // These dashed pens replace the ones created in the field initializers, adding width
            // and a dotted style.
            dashBluPen = new Pen(Color.Blue, 2);
            dashBluPen.DashStyle = DashStyle.Dot;
            BlackPen1 = new Pen(Color.Black, 1);
            dashGreenPen = new Pen(Color.Green, 1);
            dashGreenPen.DashStyle = DashStyle.Dot;
            MagentaPen = new Pen(Color.Magenta, 2);
            dashMagenta = new Pen(Color.Magenta, 2);
            dashMagenta.DashStyle = DashStyle.Dot;
            CyanPen = new Pen(Color.Cyan, 2);
            dashCyan = new Pen(Color.Cyan, 2);
            dashCyan.DashStyle = DashStyle.Dot;
            dashBlack = new Pen(Color.Black, 2);
            dashBlack.DashStyle = DashStyle.Dot;
            //目盛り文字列用
            g_fnt7 = new Font("Arial", 6, FontStyle.Regular);
            g_fntX = new Font("Arial", 7, FontStyle.Regular);
            g_fntX1 = new Font("Arial", 8, FontStyle.Bold);
            g_fntX2 = new Font("Arial", 11, FontStyle.Bold);
            g_Brush = new SolidBrush(Color.Blue);
            g_WhiteBrush = new SolidBrush(Color.White);
            g_RedBrush = new SolidBrush(Color.Red);
            g_DaishiBrush = new SolidBrush(Color.FromArgb(220, 240, 255));
            g_BlackBrush = new SolidBrush(Color.Black);
            //バックアップ情報
            g_HistPointer = 0;
            g_IndrHist = new List<structWiredUnit[]>();
            g_RCHist = new List<structRCUnit[,]>();
            gl_DXFSeqNo = 0;
            gb_DXFMode = false;
            gi_WrngKind = 1;
        }
        /// <summary>
        /// 配線図用のGraphicBiasを設定
        /// </summary>
        public void initialize_GraphicBias()
        {
            // Standard layout. gi_Pwidth takes the wide width, 490.
            gi_Daishi[0] = 360;
            gi_Daishi[1] = 490;
            gi_OutdrWidth = 85;
            gi_Outdrheight = 65;
            gi_BiasX = 200;
            gi_BiasY = 5;
            gi_BiasIndrX = 40;
            // The SN series widens the side gap between indoor images from 40 to 65.
            if (Utils._Series == enm_Series.SN.ToString())
            {
                gi_BiasIndrX = 65;
            }
            gi_Pwidth = gi_Daishi[1];
            gi_PHeight = 60;
            gi_OutDrBiasX = 80;
            gi_OutDrBiasY = 20;
            gi_OutrBitwn = 70;
            gi_LnBiasX = 8;
            gi_LnBiasY = 8;

            gi_RCBiasY = 10;
            gi_RCBiasX = 4;
            // Every initializer restarts the DXF sequence counter, so each new layout numbers its
            // DXF entities from 0.
            gl_DXFSeqNo = 0;
            gi_AutoPosx = 10;

        }

        /// <summary>
        /// 熱交配線図用のGraphicBiasを設定
        /// </summary>
        public void initialize_GraphicBias_Hr()
        {
            // Heat-recovery layout. It uses wider widths (400/530) than the standard layout, and
            // gi_Pwidth becomes 530.
            gi_Daishi[0] = 400;
            gi_Daishi[1] = 530;
            gi_OutdrWidth = 85;
            gi_Outdrheight = 65;
            gi_BiasX = 300;
            gi_BiasY = 5;
            gi_BiasIndrX = 80;
            gi_Pwidth = gi_Daishi[1];
            gi_PHeight = 65;
            gi_OutDrBiasX = 80;
            gi_OutDrBiasY = 20;
            gi_OutrBitwn = 70;
            gi_LnBiasX = 8;
            gi_LnBiasY = 8;

            gi_RCBiasY = 10;
            gi_RCBiasX = 4;
            gl_DXFSeqNo = 0;
            gi_AutoPosx = 10;

            gi_Rbwidth = 80;
            // The branch-unit height follows the pipe height: 65 - 5 = 60.
            gi_Rbheight = gi_PHeight - 5;
            gi_RbImgHeight = 39;
        }
        /// <summary>
        /// FM配線図用のGraphicBiasを設定
        /// </summary>
        public void initialize_GraphicBias_FM()
        {
            // FM layout. It leaves gi_Daishi unchanged and uses a fixed pipe width of 350.
            gi_OutdrWidth = 85;
            gi_Outdrheight = 65;
            gi_BiasX = 250;
            gi_BiasY = 5;
            gi_BiasIndrX = 40;
            gi_Pwidth = 350;
            gi_PHeight = 52;//PICTURE
            gi_OutDrBiasX = 40;
            gi_OutDrBiasY = 24;//PICTURE
            gi_OutrBitwn = 70;//CPICTURE
            gi_LnBiasX = 8;
            gi_LnBiasY = 8;

            gi_RCBiasY = 10;
            gi_RCBiasX = 4;
            gl_DXFSeqNo = 0;
            gi_AutoPosx = 15;
        }
        /// <summary>
        /// ML配線図用のGraphicBiasを設定
        /// </summary>
        public void initialize_GraphicBias_ML()
        {
            // ML layout. It is the only initializer that sets indoor image sizes and the indoor
            // box dimensions.
            gi_OutdrWidth = 120;
            gi_Outdrheight = 90;
            gi_IndrWidth = 100;
            gi_Indrheight = 75;
            gi_Pwidth = 80;//PICTURE
            gi_PHeight = 70;//PICTURE
            gi_OutDrBiasX = 50;
            gi_OutDrBiasY = 10;//PICTURE
            gi_ML_UnitWidth = 20;
            gi_HNzlX = 20;
            gi_HNzlY = 25;
            gi_BiasIndrX = 30;
            // With the values above this evaluates to 50 + 10 + 120 + 20 + 80 + 30 = 310, so
            // indoor images start to the right of the outdoor image, the ML unit strip and four
            // wiring columns.
            gi_BiasX = gi_OutDrBiasX + 10 + gi_OutdrWidth + gi_ML_UnitWidth + (gi_HNzlX * 4) + gi_BiasIndrX;//250
            // The top offset is the same as the outdoor image offset, 10.
            gi_BiasY = gi_OutDrBiasY;
            gi_IndoorBoxSpace = 8;
            gi_IndrBoxWidth = 200;
            gi_OutrBitwn = 70;//CPICTURE
            gi_LnBiasX = 8;
            gi_LnBiasY = 8;

            gi_RCBiasY = 10;
            // The ML layout spaces remote controls 50 apart horizontally, while the other layouts
            // use 4.
            gi_RCBiasX = 50;
            gl_DXFSeqNo = 0;
            gi_AutoPosx = 15;

        }

        #endregion

        #region "Picture Box Set"
        #region プロパティ
        /// <summary>
        /// 描画領域のBitmap画像
        /// </summary>
        public Bitmap bitMap
        {
            get { return g_Bitmap; }
            // Assigning a bitmap disposes the previous Graphics, binds a new one to the bitmap and
            // paints it white. The value must not be null, because Graphics.FromImage throws on
            // null.
            set
            {
                g_Bitmap = value;
                if (_g != null) _g.Dispose();
                _g = Graphics.FromImage(g_Bitmap);
                _g.FillRectangle(Brushes.White, 0, 0, g_Bitmap.Width, g_Bitmap.Height);

                // A new canvas clears the multi-port indoor flag.
                gb_multiPort_Indr = false;
            }
        }
        /// <summary>
        /// x横座標
        /// </summary>
        public int BiasX
        {
            get
            {
                return gi_BiasX;
            }
        }
        /// <summary>
        /// ｙ座標
        /// </summary>
        public int BiasY
        {
            get
            {
                return gi_BiasY;
            }
        }
        /// <summary>
        /// 室内機側面距離
        /// </summary>
        public int BiasIndrX
        {
            get
            {
                return gi_BiasIndrX;
            }
        }
        /// <summary>
        /// 配管幅高
        /// </summary>
        public int PHeight
        {
            get
            {
                return gi_PHeight;
            }
        }
        /// <summary>
        /// 配管幅横
        /// </summary>
        public int Pwidth
        {
            get
            {
                return gi_Pwidth;
            }
        }
        public int OutDrBiasY
        {
            get
            {
                return gi_OutDrBiasY;
            }
            set
            {
                gi_OutDrBiasY = value;
            }
        }
        public int OutdrWidth
        {
            get
            {
                return gi_OutdrWidth;
            }
            set
            {
                gi_OutdrWidth = value;
            }
        }
        /// <summary>
        /// 室外機　距離
        /// </summary>
        public int OutrBitwn
        {
            get
            {
                return gi_OutrBitwn;
            }
            set
            {
                gi_OutrBitwn = value;
            }
        }
        public string Series
        {
            set { gs_Series = value; }
        }
        public int LineMode
        {
            set { gi_LineMode = value; }
        }
        /// <summary>
        /// 希望室内機アドレス
        /// </summary>
        public CustomTool.IndoorWiredUnit FstAplIndrUnit
        {
            get
            {
                // Each read first calls Serch_Applicable_FstIndoor and then returns
                // g_AplFstIndrUnit, so reading this property runs that search every time.
                Serch_Applicable_FstIndoor();
                return g_AplFstIndrUnit;
            }
        }
        /// <summary>
        ///リモコン選択時に配線を更新
        /// </summary>
        public int AplIndrUnitNos
        {
            get
            {
                // Computed on every read rather than cached.
                return Serch_Applicable_IndoorNos();
            }
        }
        /// <summary>
        /// listBoxの要素をViewから移行する
        /// </summary>
        public DataRow dtRowOutdoor
        {
            get
            {
                return gdtRow_Outdoor;
            }
            set
            {
                gdtRow_Outdoor = value;
            }
        }
        /// <summary>
        /// 	CustomTool.IndorUnitインスタンス配列
        /// </summary>
        public CustomTool.IndoorWiredUnit[] IndoorUnits
        {
            get
            {
                return g_IndrUnit;
            }
            set
            {
                g_IndrUnit = value;
            }
        }

        /// <summary>
        /// CustomTool.RemoconUnitインスタンス配列
        /// </summary>
        public CustomTool.RemoconUnit[,] RemoConUnit
        {
            get
            {
                return g_RCUnit;
            }
            set
            {
                g_RCUnit = value;
            }
        }
        /// <summary>
        /// CustomTool.BranchBoxインスタンス配列
        /// </summary>
        public CustomTool.BranchBox[] BranchBoxes
        {
            set
            {
                g_BranchBox = value;
            }
        }
        /// <summary>
        /// DataViewへのプロパティ
        /// </summary>
        public DataView dtViwIndoor
        {
            get
            {
                return g_dtViwIndr;
            }
            set
            {
                g_dtViwIndr = value;
            }
        }

        /// <summary>
        /// 熱回ユニット（BHFP26MB)情報配列　上位からの情報受け取り
        /// 初回及び容量設定変更の時のみ設定し直す。配線表示中は値操作しない。
        /// </summary>
        public CustomTool.RBPipeUnit[] RbUnit
        {
            set
            {
                g_RbUnit = value;
                // A null array is stored, but Set_RbMultInfo runs only for a non-null one.
                if (g_RbUnit != null)
                {
                    Set_RbMultInfo();	//熱回容量合計をセット
                }
            }
        }
        /// <summary>
        /// 熱回ユニット（BHFP26MB)の能力から台数表示をするためのプロパティ
        /// </summary>
        public double[] RbCapacity
        {
            set
            {
                gd_Rbcapa = value;
            }
        }
        /// <summary>
        /// 室内機（BHFP26MB)の接続先流水B側かA側
        /// </summary>
        public int[] RbCnnctIdx
        {
            set
            {
                gi_RbCnnctIdx = value;
            }
        }
        /// <summary>
        /// listBoxの要素をViewから移行する。ＭＬ配線のみ使用
        /// </summary>
        public List<DataRow> WirigOuters
        {
            set
            {
                gLst_WrngOutrs = value;

            }
        }
        /// <summary>
        /// logstock反映モードのプロパティ
        /// </summary>
        public bool ReportVRF
        {
            set { gb_ReportVRF = value; }
        }
        /// <summary>
        /// ヒストリポインターの取得とUPDOWNのイベント通知で表示変更
        /// </summary>
        public int HistPointer
        {
            get
            {
                return g_HistPointer;
            }
            // A negative value clamps the pointer to 0 without restoring anything. Any other value
            // restores that snapshot through DoUndo_Histry, which indexes the history lists with
            // it, so the value must be below HistListNos.
            set
            {
                if (0 <= value)
                {
                    g_HistPointer = value;
                    DoUndo_Histry();
                }
                else
                {
                    g_HistPointer = 0;
                }
            }
        }
        /// <summary>
        /// ヒストリリストの件数 int の値で返す。
        /// </summary>
        public int HistListNos
        {
            get
            {
                // g_IndrHist and g_RCHist always have the same length, so this count covers both
                // lists.
                return g_IndrHist.Count;
            }
        }

        /// <summary>
        /// 自動配線の方向をPREF_WIRE.tbl(2:X,1:Y)でプロパティ
        /// 前回の保存値で設定し、図面変更は表示と製図に反映する。
        /// </summary>
        public int WiredAuto
        {
            get
            {
                return gi_WiredAuto;
            }
            set
            {
                // Acts only on a real change. The new direction is written to the outdoor data row
                // so it is kept, and it is redrawn at once only outside DXF mode and when
                // gi_drawType is 0.
                if (gi_WiredAuto != value)
                {
                    gi_WiredAuto = value;
                    Utils._dtRowOutdoor["WiredAuto"] = gi_WiredAuto;
                    if (!gb_DXFMode && gi_drawType == 0)
                    {
                        drawAutoAdressLine(gi_WiredAuto);
                    }
                }
            }
        }
        /// <summary>
        /// リモコン間X偏差
        /// </summary>
        public int RCBiasX
        {
            get
            {
                return gi_RCBiasX;
            }
            set
            {
                gi_RCBiasX = value;
            }
        }
        /// <summary>
        /// リモコン間Y偏差
        /// </summary>
        public int RCBiasY
        {
            get
            {
                return gi_RCBiasY;
            }
            set
            {
                gi_RCBiasY = value;
            }
        }
        /// <summary>
        /// オプション情報Class（リモコン毎　Outdoorの室内機情報を重複保有）No.圧力センサーキット対応配線可能最大台数をセットする 2013/09/17  UPD 005
        /// </summary>
        public List<List<CustomTool.RcOptionUnit>> OptionUnits
        {
            set
            {
                g_OptionUnits = value;
            }
        }
        /// <summary>
        /// リモコン配線幅　スイッチボックス対応	UPD 005
        /// </summary>
        public int RCBtween
        {
            get
            {
                return gi_xRCBtween;
            }
        }
        /// <summary>
        /// リモコンY位置の偏差　スイッチボックス対応	UPD 005
        /// </summary>
        public int RCBias_y
        {
            get
            {
                return gi_yRCBias;
            }
        }

        /// <summary>
        /// _wrnErr	エラー表示位置
        /// </summary>
        public int WiringErr
        {
            get
            {
                return gi_WrngErr;
            }
        }
        #region userControl
        public string WifiADPName
        {
            get
            {
                return gs_WifiADPName;
            }
        }
        public string DesignRCName
        {
            get
            {
                return gs_DsgnRCName;
            }
        }
        public bool DXFMode
        {
            set { gb_DXFMode = value; }
        }
        public int DXF_WiringKind
        {
            set { gi_WrngKind = value; }
        }
        public int IndoorBoxWidth
        {
            get
            {
                return gi_IndrBoxWidth;
            }
        }
        public int IndoorBoxSpace
        {
            get
            {
                return gi_IndoorBoxSpace;
            }
        }
        public int HtrcvyFlag
        {
            set
            {
                gi_HrFlag = value;
            }
        }
        /// <summary>
        /// リモコン接続可能台数のプロパティ
        /// </summary>
        public int RCMaxNos
        {
            get
            {
                return gi_RCMaxNos;
            }
        }
        /// <summary>
        /// 壁スペース接続のリモコン無し配線対応
        /// </summary>
        public int[] errRCMaxNos
        {
            get
            {
                return gi_errRCMaxNos;
            }
        }

        /// <summary>
        /// 壁スペース接続のリモコン無し配線対応
        /// </summary>
        public bool NoRcPermit
        {
            set
            {
                // Acts only on a real change. DelFlag in the outdoor row records the permit as 1
                // or 0 whether or not a redraw follows.
                if (gb_NoRc_Permit != value)
                {
                    gb_NoRc_Permit = value;
                    if (gb_NoRc_Permit)
                    {
                        Utils._dtRowOutdoor["DelFlag"] = 1;
                    }
                    else
                    {
                        Utils._dtRowOutdoor["DelFlag"] = 0;
                    }
                    // Redraws only in screen mode with line mode 2. The heat-recovery flag is
                    // checked first, then the ML series, then FM, and any other series uses
                    // draw_Wiring.
                    if (!gb_DXFMode)
                    {
                        if (gi_LineMode == 2)
                        {
                            if (gi_HrFlag == 1)
                            {
                                draw_Wiring_transmission();
                            }
                            else if (Utils._Series == enm_Series.ML.ToString())
                            {
                                draw_IndoorPicture_ML(false);
                            }
                            else if (Utils._Series == enm_Series.FM.ToString())
                            {
                                // The error position is cleared before the FM check so an earlier
                                // error is not carried over.
                                gi_WrngErr = -1;
                                Check_Has_Remocon_FM();
                            }
                            else
                            {
                                draw_Wiring();
                            }
                        }
                    }
                }
            }
        }
        public int SimulMult
        {
            get
            {
                return gi_SmlMLFlag;
            }
            set
            {
                // Flags 2 and 3 shift drawing right by 110, and any other value sets the shift to
                // 0.
                gi_SmlMLFlag = value;
                gi_SmlBiasX = 0;
                if (gi_SmlMLFlag == 2 || gi_SmlMLFlag == 3)
                {
                    gi_SmlBiasX = 110;
                }
            }
        }
        public int SmlBiasX
        {
            get
            {
                return gi_SmlBiasX;
            }
        }
        public DataTable IndoorOption
        {
            set
            {
                gdt_IndrOptn = value;
            }
        }
        public DataTable IndoorRcLine
        {
            get { return gdt_IndoorRcLine; }
        }
        public bool PressSensorKit //２芯線かどうか
        {
            set
            {
                gb_PSSneed = value;
            }
        }
        public List<DataRow> List_Network
        {
            set { gLst_Network = value; }
        }
        public int NetworkNos
        {
            get
            {
                // List_Network must be set before this is read.
                return gLst_Network.Count;
            }
        }
        public CustomTool.IndoorWiredUnit[] NetwrkUnit
        {
            set
            {
                g_NWUnit = value;
            }
        }
        /// <summary>
        /// Networkリモコン
        /// </summary>
        public CustomTool.RemoconUnit[,] NWRCUnit
        {
            get
            {
                return g_NWRCUnit;
            }
            set
            {
                g_NWRCUnit = value;
            }
        }

        #endregion
        #endregion
        #endregion

        #region 配線製図初期化
        /// <summary>
        /// 室外機定義ファイルから情報設定
        /// </summary>
        /// <param name="ps_Outdr_Type">室外種別( 2Mなど）</param>
        private void set_drawTypePs(string ps_Outdr_Type)
        {
            // Reads the first matching master row for the series and outdoor type. If no row
            // matches, the earlier values of these fields are kept.
            DataTable dtMST = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Series(gs_Series, ps_Outdr_Type);
            if (dtMST.Rows.Count > 0)
            {
                gi_drawType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtMST.Rows[0]["drawType"].ToString());
                gs_Y1Y2Y3 = dtMST.Rows[0]["y1y2y3"].ToString();
                gs_x1x2 = dtMST.Rows[0]["x1x2"].ToString();
                gs_LN = dtMST.Rows[0]["LN"].ToString();
                gd_MaxMCA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtMST.Rows[0]["MaxMCA"].ToString());
                gs_L1L2L3N = dtMST.Rows[0]["param1"].ToString();
                gi_LeakPWNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtMST.Rows[0]["param2"].ToString());
                // 0 in param2 is stored as 10000, so a missing limit never restricts the indoor
                // count.
                if (gi_LeakPWNos == 0)
                {
                    gi_LeakPWNos = 10000;
                }
                //2013/09/20 INS 004
                gs_Braker = dtMST.Rows[0]["Breaker"].ToString();
                gs_SmlMLCblSize = dtMST.Rows[0]["PS1"].ToString();
            }
            // Project total-power data, when present, overrides the master MCA, breaker and
            // leakage values, and it also supplies gs_Ps1 and gs_Ps2.
            DataRow ldr_TtlPower = CFW.get_Wiring_Project_TtlPower(gs_Series, ps_Outdr_Type);

            if (ldr_TtlPower != null)
            {
                // The amp suffix is added only to the project breaker value: a tp_Breaker of 20
                // becomes "20" followed by eum_Amp.A's name. The master Breaker value above is
                // used unchanged.
                gd_MaxMCA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldr_TtlPower["tp_MaxMCA"].ToString());
                //2004/08/03 MOD 003 start

                gs_Braker = ldr_TtlPower["tp_Breaker"].ToString() + eum_Amp.A.ToString();

                gs_Ps1 = ldr_TtlPower["Cable_Size1"].ToString();
                gs_Ps2 = ldr_TtlPower["tp_Voltage"].ToString();
                int li_Current_Leakage = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldr_TtlPower["tp_Current_Leakage"].ToString());	//2004/08/03 MOD 003 end
                // The leakage cap becomes the smallest per-type limit for the given leakage
                // current.
                gi_LeakPWNos = Calc_Leakage_Indoor_Nos(li_Current_Leakage);
            }
        }
        private int Calc_Leakage_Indoor_Nos(int pi_Current_Leakage)
        {
            // Returns the smallest CnnctIndr_MaxNos across the indoor rows in the view. Rows whose
            // type has no leakage record are skipped, and an empty view returns 10000. Example:
            // limits of 8 and 5 give 5. A stored limit of 0 would yield 0.
            int li_rtn = 10000;
            for (int ii = 0; ii < g_dtViwIndr.Count; ii++)
            {
                DataTable dtType = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Current_Leakage(gs_Series, pi_Current_Leakage, g_dtViwIndr[ii]["INDR_Type"].ToString());
                if (dtType.Rows.Count > 0)
                {
                    int li_MaxNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtType.Rows[0]["CnnctIndr_MaxNos"].ToString());
                    if (li_MaxNos < li_rtn)
                    {
                        li_rtn = li_MaxNos;
                    }
                }
            }
            return li_rtn;
        }

        #endregion

        #region 配線履歴
        /// <summary>
        /// テーブル宣言
        /// 
        /// </summary>
        /// <param name="wb_ClickFlg"></param>
        public void BackUp2Prv(bool wb_ClickFlg)
        {
            // Drops any snapshots after the current pointer before saving, so saving after an undo
            // discards the redo branch.
            DeleteHistry(g_HistPointer);
            // Snapshot arrays are sized by the view row count, so g_IndrUnit and the second
            // dimension of g_RCUnit must hold at least that many entries.
            structWiredUnit[] lsWk = new structWiredUnit[g_dtViwIndr.Count];
            structRCUnit[,] rcWk = new structRCUnit[2, g_dtViwIndr.Count];	//g_RCUnit)

            for (int ii = 0; ii < g_dtViwIndr.Count; ii++)
            {
                lsWk[ii] = new structWiredUnit();
                lsWk[ii].Reset();
                lsWk[ii].Text = g_IndrUnit[ii].Text;
                lsWk[ii].index = g_IndrUnit[ii].index;
                lsWk[ii].IndoorName = g_IndrUnit[ii].IndoorName;
                lsWk[ii].Address = g_IndrUnit[ii].Address;
                lsWk[ii].INDR_Index = g_IndrUnit[ii].INDR_Index;
                lsWk[ii].ImageControl = g_IndrUnit[ii].ImageControl;
                // When wb_ClickFlg is false the snapshot records every unit as not clicked, so
                // restoring it clears the selection.
                if (wb_ClickFlg)//	'2010/12/8
                {
                    lsWk[ii].IsClicked = g_IndrUnit[ii].IsClicked;
                }
                else
                {
                    lsWk[ii].IsClicked = false;
                }
                // Both RcType entries are copied into the snapshot's own RcType, which Reset is
                // called on above.
                lsWk[ii].RcType[0] = g_IndrUnit[ii].RcType[0];
                lsWk[ii].RcType[1] = g_IndrUnit[ii].RcType[1];
                lsWk[ii].RCGr = g_IndrUnit[ii].RCGr;
                lsWk[ii].WireDan = g_IndrUnit[ii].WireDan;

                //リモコン
                for (int jj = 0; jj < 2; jj++)
                {
                    rcWk[jj, ii] = new structRCUnit();
                    rcWk[jj, ii].Text = g_RCUnit[jj, ii].Text;										
                    rcWk[jj, ii].index = g_RCUnit[jj, ii].index;											
                    rcWk[jj, ii].subindex = g_RCUnit[jj, ii].subindex;								
                    rcWk[jj, ii].RCType = g_RCUnit[jj, ii].RCType;        //'2005/09/13 Add
                    rcWk[jj, ii].RCTypeName = g_RCUnit[jj, ii].RCTypeName;//'2005/09/13 Add
                }
            }
            // The limit check runs against the pointer before the new entry is added.
            LimitHistory();
            g_IndrHist.Add(lsWk);
            g_RCHist.Add(rcWk);

            // The pointer moves to the newly added snapshot, which is now the last entry.
            g_HistPointer = g_IndrHist.Count - 1;
        }
        /// <summary>
        /// 内部的履歴制御　50保存
        /// </summary>
        private void LimitHistory()
        {
            // When the pointer is above 50 the oldest entry is removed from both lists at once, so
            // they stay aligned.
            if (g_HistPointer > 50)
            {
                g_IndrHist.RemoveAt(0);
                g_RCHist.RemoveAt(0);
            }
        }
        /// <summary>
        /// コンストラクタでは参照できないため、後付
        /// </summary>
        public void initHistory()
        {
            // Clears the history, then stores the current state as the single base snapshot: the
            // count becomes 1 and the pointer 0, with every unit marked not clicked.
            DeleteHistry();
            BackUp2Prv(false);
        }

        #region DeleteHistry
        /// <summary>
        /// Removes every entry after pi_Pointer, working back from the end. Example: with 5 entries
        /// and pointer 2, indices 4 and 3 go and 3 entries remain. A negative pointer, or one at or
        /// beyond the last index, removes nothing. The pointer itself is left unchanged.
        /// </summary>
        public void DeleteHistry(int pi_Pointer)
        {
            if (0 <= pi_Pointer && g_IndrHist.Count - 1 > pi_Pointer)
            {
                for (int ii = g_IndrHist.Count - 1; ii > pi_Pointer; ii--)
                {
                    g_IndrHist.RemoveAt(ii);		//配列を再定義	
                    g_RCHist.RemoveAt(ii);		//配列を再定義	
                }
            }
        }
        /// <summary>
        /// Removes all entries from the end down and resets the pointer to 0.
        /// </summary>
        private void DeleteHistry()
        {
            for (int ii = g_IndrHist.Count; ii > 0; ii--)
            {
                g_IndrHist.RemoveAt(ii - 1);	//配列を再定義	
                g_RCHist.RemoveAt(ii - 1);	//配列を再定義	
            }
            g_HistPointer = 0;
        }
        /// <summary>
        /// Copies the snapshot at g_HistPointer back into the existing unit objects field by field,
        /// so other code holding those objects sees the restored values.
        /// </summary>
        private void DoUndo_Histry()
        {
            for (int ii = 0; ii < g_dtViwIndr.Count; ii++)
            {
                g_IndrUnit[ii].Text = g_IndrHist[g_HistPointer][ii].Text;
                g_IndrUnit[ii].index = g_IndrHist[g_HistPointer][ii].index;
                g_IndrUnit[ii].IndoorName = g_IndrHist[g_HistPointer][ii].IndoorName;
                g_IndrUnit[ii].Address = g_IndrHist[g_HistPointer][ii].Address;
                g_IndrUnit[ii].INDR_Index = g_IndrHist[g_HistPointer][ii].INDR_Index;
                g_IndrUnit[ii].ImageControl = g_IndrHist[g_HistPointer][ii].ImageControl;
                g_IndrUnit[ii].RcType[0] = g_IndrHist[g_HistPointer][ii].RcType[0];
                g_IndrUnit[ii].RcType[1] = g_IndrHist[g_HistPointer][ii].RcType[1];
                g_IndrUnit[ii].RCGr = g_IndrHist[g_HistPointer][ii].RCGr;
                g_IndrUnit[ii].WireDan = g_IndrHist[g_HistPointer][ii].WireDan;
                for (int jj = 0; jj < 2; jj++)
                {
                    //リモコン
                    g_RCUnit[jj, ii].Text = g_RCHist[g_HistPointer][jj, ii].Text;
                    g_RCUnit[jj, ii].index = g_RCHist[g_HistPointer][jj, ii].index;
                    g_RCUnit[jj, ii].subindex = g_RCHist[g_HistPointer][jj, ii].subindex;
                    g_RCUnit[jj, ii].RCType = g_RCHist[g_HistPointer][jj, ii].RCType;            //'2005/09/13 Add
                    g_RCUnit[jj, ii].RCTypeName = g_RCHist[g_HistPointer][jj, ii].RCTypeName;    //'2005/09/13 Add
                }
                // The click state is restored last, after the addresses and remote settings.
                g_IndrUnit[ii].IsClicked = g_IndrHist[g_HistPointer][ii].IsClicked;

            }
            // Called once all units are restored, so it works from the restored values.
            makeRCGrInfo();     //新規登録		'2011/01/12
        }

        #endregion
        #endregion
    }
}
