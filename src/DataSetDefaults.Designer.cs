using System;

using System.Data;
using System.Windows.Forms;

/// <summary>
/// 設定データセットの構造と初期値
/// </summary>
internal sealed class DataSetDefaults
{
    //--------------------------------------------------------------------
    //  フィールド
    //--------------------------------------------------------------------
    internal static readonly String FirstKeyName = "guisetting.xml";
    internal static readonly String SecondKeyName = "setting";
    internal static readonly String ThirdKeyName = "backup";
    internal static readonly String TextColumnName = NumberFormats.GXMLD_IMG_CSDIR;
    internal static readonly String FlagColumnName = NumberFormats.GXMLD_IMG_CSXSEL;
    internal static readonly String ValueColumnName = NumberFormats.GXMLD_IMG_INV;

    //--------------------------------------------------------------------
    //  メソッド
    //--------------------------------------------------------------------
    internal static Boolean IsDataSetValid( DataSet xmlrSetting ) {
        // とりあえず、全テーブルが存在する XMLと確認

        // table1. 基本
        if (!xmlrSetting.Tables.Contains(NumberFormats.GXMLD_SETTING_BASE)) {
            return false;
        }

        DataTable Table_Gen = xmlrSetting.Tables[NumberFormats.GXMLD_SETTING_BASE];
        if (1 != Table_Gen.Rows.Count) {
            return false;
        }

        // table2.画像
        if (!xmlrSetting.Tables.Contains(NumberFormats.GXMLD_SETTING_IMAGE)) {
            return false;
        }

        DataTable Table_Img = xmlrSetting.Tables[NumberFormats.GXMLD_SETTING_IMAGE];
        if (1 != Table_Img.Rows.Count) {
            return false;
        }

        // GUIの初期値データでカラム名とカラムの型を比較してみる
        DataSet dsGuiDef = CreateSchema();

        int i;
        DataTable dtbDef;
        string tblName;
        DataTable dtbTarg;

        // テーブル数でループ
        for (i = 0; i < dsGuiDef.Tables.Count; i++) {
            // 参照元のデータテーブルを取得する
            dtbDef = dsGuiDef.Tables[i];
            tblName = dtbDef.TableName;

            // 参照先にポストされたテーブル(XML)に存在しない場合
            if (!xmlrSetting.Tables.Contains(tblName)) {
                return false;
            }

            dtbTarg = xmlrSetting.Tables[tblName];

            // カラム名とカラムの型を比較
            int j;
            DataColumn dclmDef;
            String S;
            DataColumn dclmTarg;

            // カラム数でループ
            for (j = 0; j < dtbDef.Columns.Count; j++) {
                dclmDef = dtbDef.Columns[j];
                S = dclmDef.ColumnName;

                // カラム名が存在しない場合
                if (!dtbTarg.Columns.Contains(S)) {
                    return false;
                }

                // 同名のターゲットカラムを取得
                dclmTarg = dtbTarg.Columns[S];

                // データ型が一致しない場合
                if (dclmDef.DataType != dclmTarg.DataType) {
                    return false;
                }
            }
        }

        // 基本テーブルの値に Null がなければ正しい設定XML
        DataRow drowIn = Table_Gen.Rows[0];

        for (i = 0; i < Table_Gen.Columns.Count; i++) {
            String columnName = Table_Gen.Columns[i].ColumnName;

            if (drowIn.IsNull(columnName)) {
                return false;
            }
        }

        return true;
    }

    internal static DataSet MergeDefaults( DataSet xmlrSetting ) {
        DataSet dsetDef = CreateSchema();
        DataSet dsetTarget = xmlrSetting;

        ErrorReporter.MergeTableStructure(dsetDef, dsetTarget);

        //-----------------------
        //
        // 強制的に、各テーブルの値空の場合、初期値を入れる処理
        //
        //-----------------------
        DataTable dtbTarget_Gen = dsetTarget.Tables[NumberFormats.GXMLD_SETTING_BASE];
        DataTable dtbTarget_Img = dsetTarget.Tables[NumberFormats.GXMLD_SETTING_IMAGE];

        if (0 == dtbTarget_Gen.Rows.Count) {
            // 基本
            DataSetDefaults.CreateSettingDataTableGenDef(dtbTarget_Gen);
        }

        if (0 == dtbTarget_Img.Rows.Count) {
            // 画像
            DataSetDefaults.CreateSettingDataTableImgDef(dtbTarget_Img);
        }

        DataTable dtbDef = dsetDef.Tables[NumberFormats.GXMLD_SETTING_BASE];
        DataTable dtbTarg = dtbTarget_Gen;

        DataRow drowDef = dtbDef.Rows[0];
        DataRow drowTarg = dtbTarg.Rows[0];

        // カラム数でループ
        for (int j = 0; j < dtbTarg.Columns.Count; j++) {
            string hkey = dtbTarg.Columns[j].ColumnName;

            if (drowTarg.IsNull(hkey)) {
                // 初期値を入れる
                drowTarg[hkey] = drowDef[hkey];
            }
        }

        DataTable dtbDef2 = dsetDef.Tables[NumberFormats.GXMLD_SETTING_IMAGE];
        DataTable dtbTarg2 = dtbTarget_Img;

        DataRow drowDef2 = dtbDef2.Rows[0];
        DataRow drowTarg2 = dtbTarg2.Rows[0];

        // カラム数でループ
        for (int j = 0; j < dtbTarg2.Columns.Count; j++) {
            string hkey = dtbTarg2.Columns[j].ColumnName;

            if (drowTarg2.IsNull(hkey)) {
                // 初期値を入れる
                drowTarg2[hkey] = drowDef2[hkey];
            }
        }

        return dsetTarget;
    }

    internal static DataSet CreateSchema()
    {
        DataSet dsetPhantom = new DataSet( NumberFormats.GXMLD_NAME );

        // table1.基本
        DataTable dtbGen = dsetPhantom.Tables.Add( NumberFormats.GXMLD_SETTING_BASE );

        // table2.画像
        DataTable dtbImg = dsetPhantom.Tables.Add( NumberFormats.GXMLD_SETTING_IMAGE );

        // table3.スケッチ画像
        DataTable dtbMak = dsetPhantom.Tables.Add( NumberFormats.GXMLD_SETTING_MAKE );

        // それぞれのテーブルのカラム構造、初期データの設定を行う
        CreateSettingDataTableGen( dtbGen );
        CreateSettingDataTableImg( dtbImg );
        CreateSettingDataTableMak( dtbMak );

        return dsetPhantom;
    }

    private static void CreateSettingDataTableGen( DataTable dtbGen )
    {
        // 基本フォーム
        dtbGen.Columns.Add( NumberFormats.GXMLD_GEN_POSITION_Y, typeof( Int32 ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_GEN_POSITION_X, typeof( Int32 ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_GEN_WIDTH, typeof( Int32 ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_GEN_HEIGHT, typeof( Int32 ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_GEN_STATE, typeof( Int32 ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_GEN_SPLTPOS, typeof( Int32 ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_GEN_LASTOPENFIL, typeof( String ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_GEN_LASTOPENDIR, typeof( String ) );

        dtbGen.Columns.Add( NumberFormats.GXMLD_GEN_SIZINGTREE, typeof( Int32 ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_GEN_RELEASETREE, typeof( Int32 ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_GEN_STGPATHTREE, typeof( Int32 ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_GEN_ZFRONTTREE, typeof( Int32 ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_GEN_ZBACKTREE, typeof( Int32 ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_GEN_KYARADIVSEL, typeof( Int32 ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_GEN_INDEXSELECT, typeof( Int32 ) );

        dtbGen.Columns.Add( NumberFormats.GXMLD_L1, typeof( String ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L2, typeof( Int32 ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L3, typeof( Int32 ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L4, typeof( Int32 ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L5, typeof( Int32 ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L6, typeof( Int32 ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L7, typeof( String ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L8, typeof( Int32 ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L9, typeof( String ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L10, typeof( Boolean ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L11, typeof( Boolean ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L12, typeof( Boolean ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L13, typeof( String ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L14, typeof( String ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L15, typeof( Int32 ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L16, typeof( String ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L17, typeof( String ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L18, typeof( String ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L19, typeof( String ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L20, typeof( String ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L21, typeof( String ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L22, typeof( Int32 ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L23, typeof( String ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L24, typeof( String ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L25, typeof( String ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L26, typeof( String ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L27, typeof( String ) );
        dtbGen.Columns.Add( NumberFormats.GXMLD_L28, typeof( String ) );

        CreateSettingDataTableGenDef( dtbGen );
    }

    private static void CreateSettingDataTableGenDef( DataTable dtbGen )
    {
        DataRow drowGen = dtbGen.NewRow();

        // 基本フォーム
        drowGen[ NumberFormats.GXMLD_GEN_POSITION_X ] = 0;
        drowGen[ NumberFormats.GXMLD_GEN_POSITION_Y ] = 0;
        drowGen[ NumberFormats.GXMLD_GEN_WIDTH ] = 800;
        drowGen[ NumberFormats.GXMLD_GEN_HEIGHT ] = 600;
        drowGen[ NumberFormats.GXMLD_GEN_STATE ] =
            Convert.ToInt32( FormWindowState.Normal );
        drowGen[ NumberFormats.GXMLD_GEN_SPLTPOS ] = 0;
        drowGen[ NumberFormats.GXMLD_GEN_LASTOPENFIL ] = String.Empty;
        drowGen[ NumberFormats.GXMLD_GEN_LASTOPENDIR ] = String.Empty;

        drowGen[ NumberFormats.GXMLD_GEN_SIZINGTREE ] = 160;
        drowGen[ NumberFormats.GXMLD_GEN_RELEASETREE ] = 192;
        drowGen[ NumberFormats.GXMLD_GEN_STGPATHTREE ] = 192;
        drowGen[ NumberFormats.GXMLD_GEN_ZFRONTTREE ] = 160;
        drowGen[ NumberFormats.GXMLD_GEN_ZBACKTREE ] = 160;
        drowGen[ NumberFormats.GXMLD_GEN_KYARADIVSEL ] = 160;
        drowGen[ NumberFormats.GXMLD_GEN_INDEXSELECT ] = 160;

        drowGen[ NumberFormats.GXMLD_L1 ] = String.Empty;
        drowGen[ NumberFormats.GXMLD_L2 ] = 180;
        drowGen[ NumberFormats.GXMLD_L3 ] = 180;
        drowGen[ NumberFormats.GXMLD_L4 ] = 180;
        drowGen[ NumberFormats.GXMLD_L5 ] = 180;
        drowGen[ NumberFormats.GXMLD_L6 ] = 160;
        drowGen[ NumberFormats.GXMLD_L7 ] = "仕様未定";
        drowGen[ NumberFormats.GXMLD_L8 ] = 160;
        drowGen[ NumberFormats.GXMLD_L9 ] = "オブジェクトファイル(*.stg.obj)|*.stg.obj|全てのファイル(*.*)|*.*";
        drowGen[ NumberFormats.GXMLD_L10 ] = false;
        drowGen[ NumberFormats.GXMLD_L11 ] = false;
        drowGen[ NumberFormats.GXMLD_L12 ] = false;
        drowGen[ NumberFormats.GXMLD_L13 ] = "null";
        drowGen[ NumberFormats.GXMLD_L14 ] = String.Empty;
        drowGen[ NumberFormats.GXMLD_L15 ] = 0;
        drowGen[ NumberFormats.GXMLD_L16 ] = "メモ帳";
        drowGen[ NumberFormats.GXMLD_L17 ] = "メモ帳";
        drowGen[ NumberFormats.GXMLD_L18 ] = "決められません";
        drowGen[ NumberFormats.GXMLD_L19 ] = "UTF-8";
        drowGen[ NumberFormats.GXMLD_L20 ] = "UTF-8";
        drowGen[ NumberFormats.GXMLD_L21 ] = "UTF-8";
        drowGen[ NumberFormats.GXMLD_L22 ] = 0;
        drowGen[ NumberFormats.GXMLD_L23 ] = "メモ帳";
        drowGen[ NumberFormats.GXMLD_L24 ] = "メモ帳";
        drowGen[ NumberFormats.GXMLD_L25 ] = "決められません";
        drowGen[ NumberFormats.GXMLD_L26 ] = "UTF-8";
        drowGen[ NumberFormats.GXMLD_L27 ] = "UTF-8";
        drowGen[ NumberFormats.GXMLD_L28 ] = "UTF-8";

        dtbGen.Rows.Add( drowGen );
    }

    private static void CreateSettingDataTableImg( DataTable dtbImg )
    {
        // 画像
        dtbImg.Columns.Add( FlagColumnName, typeof( Boolean ) );
        dtbImg.Columns.Add( TextColumnName, typeof( String ) );
        dtbImg.Columns.Add( ValueColumnName, typeof( String ) );

        CreateSettingDataTableImgDef( dtbImg );
    }

    private static void CreateSettingDataTableImgDef( DataTable dtbImg )
    {
        DataRow drowImg = dtbImg.NewRow();

        // 画像
        drowImg[ FlagColumnName ] = false;
        drowImg[ TextColumnName ] = String.Empty;
        drowImg[ ValueColumnName ] = 1.ToString();

        dtbImg.Rows.Add( drowImg );
    }

    private static void CreateSettingDataTableMak( DataTable dtbMak )
    {
        // スケッチ画像
        dtbMak.Columns.Add( NumberFormats.GXMLD_MAK_PATH, typeof( String ) );
        dtbMak.Columns.Add( NumberFormats.GXMLD_GEN_POSITION_X, typeof( Int32 ) );
        dtbMak.Columns.Add( NumberFormats.GXMLD_GEN_POSITION_Y, typeof( Int32 ) );
        dtbMak.Columns.Add( NumberFormats.GXMLD_GEN_WIDTH, typeof( Int32 ) );
        dtbMak.Columns.Add( NumberFormats.GXMLD_GEN_HEIGHT, typeof( Int32 ) );
        dtbMak.Columns.Add( NumberFormats.GXMLD_GEN_STATE, typeof( Int32 ) );
        dtbMak.Columns.Add( NumberFormats.GXMLD_MAK_CHECK, typeof( Boolean ) );

        CreateSettingDataTableMakDef( dtbMak );
    }

    private static void CreateSettingDataTableMakDef( DataTable dtbMak )
    {
        String[] sketchPaths = new String[] {
            NumberFormats.MAKESKETCH_PATH1, NumberFormats.MAKESKETCH_PATH2,
            NumberFormats.MAKESKETCH_PATH3, NumberFormats.MAKESKETCH_PATH4,
            NumberFormats.MAKESKETCH_PATH5 };

        for( int i = 1; i <= 5; ++i ) {
            DataRow drowMak = dtbMak.NewRow();

            // スケッチ画像データ(先頭のみ大きさが異なる)
            drowMak[ NumberFormats.GXMLD_MAK_PATH ] = sketchPaths[ i - 1 ];
            drowMak[ NumberFormats.GXMLD_GEN_POSITION_X ] = 0;
            drowMak[ NumberFormats.GXMLD_GEN_POSITION_Y ] = 0;
            drowMak[ NumberFormats.GXMLD_GEN_WIDTH ] = ( 1 == i ) ? 300 : 600;
            drowMak[ NumberFormats.GXMLD_GEN_HEIGHT ] = ( 1 == i ) ? 300 : 560;
            drowMak[ NumberFormats.GXMLD_MAK_CHECK ] = false;
            drowMak[ NumberFormats.GXMLD_GEN_STATE ] =
                Convert.ToInt32( FormWindowState.Normal );

            dtbMak.Rows.Add( drowMak );
        }
    }

}
