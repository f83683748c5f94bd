using UnityEngine;
using System.Collections.Generic;
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Reflection;
using System.Globalization;
/// <summary>
/// 로컬에 영구저장하고 있는 DB에 접근하기위한 매니!
/// 기존에 C#의 sql.을 활용하였지만 유니티상에서 지원x를 문제로 플러그인 구현(by 네이티브 코드)
/// </summary>
public class EasySQLiteManager : MonoBehaviour {

    public static bool isDownloadDB=true;
    public bool isDebug;
    public enum EnumAndroidPathSetting{
        PersistentExternalIfpossible,
        PersistentInternal,
        TemporaryCacheExternalIfpossible,
        TemporaryCacheInternal,
    }
    public enum EnumiOSPathSetting{
        StreamingAssets,
        PersistentDataPath,
        TemporaryCachePath,
    }
    public enum EnumRefreshSetting{
        OnlyNotExist,
        Always,
    }
    
    public EnumAndroidPathSetting androidPathSetting;
    public EnumiOSPathSetting iosPathSetting;
    public EnumiOSPathSetting editorPathSetting;
    public EnumRefreshSetting refreshSetting;
    public string dataBaseFileName;
    const int SQLITE_OK = 0;
    const int SQLITE_ROW = 100;
    const int SQLITE_DONE = 101;
    const int SQLITE_INTEGER = 1;
    const int SQLITE_FLOAT = 2;
    const int SQLITE_TEXT = 3;
    const int SQLITE_BLOB = 4;
    const int SQLITE_NULL = 5;

    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKey : Attribute{

    }
    class MyCount{
        public int mycount{ get; set;}
    }
    class Info{
        public string name{ get; set;}

        public string type{ get; set;}


        public string cid{ get; set;}


        public string notnull{ get; set;}


        public string dflt_value{ get; set;}

        public string pk{ get; set;}

    }

    private IntPtr connection;
    private string dataBasePath;
    string _masterPath;
    bool isOpen;

    //extern a db api
    [DllImport ("sqlite3", EntryPoint = "sqlite3_open")]
    static private extern int sqlite3_open(string filename, out IntPtr db); 

    [DllImport ("sqlite3", EntryPoint = "sqlite3_close")]
    static private extern int sqlite3_close(IntPtr db);

    [DllImport ("sqlite3", EntryPoint = "sqlite3_prepare_v2")]
    static private extern int sqlite3_prepare_v2(IntPtr db, string zSql, int nByte, out IntPtr ppStmpt, IntPtr pzTail);

    [DllImport ("sqlite3", EntryPoint = "sqlite3_step")]
    static private extern int sqlite3_step(IntPtr stmHandle);

    [DllImport ("sqlite3", EntryPoint = "sqlite3_finalize")]
    static private extern int sqlite3_finalize(IntPtr stmHandle);

    [DllImport ("sqlite3", EntryPoint = "sqlite3_errmsg")]
    static private extern IntPtr sqlite3_errmsg(IntPtr db);

    [DllImport ("sqlite3", EntryPoint = "sqlite3_column_count")]
    static private extern int sqlite3_column_count(IntPtr stmHandle);

    [DllImport ("sqlite3", EntryPoint = "sqlite3_column_name")]
    static private extern IntPtr sqlite3_column_name(IntPtr stmHandle, int iCol);

    [DllImport ("sqlite3", EntryPoint = "sqlite3_column_type")]
    static private extern int sqlite3_column_type(IntPtr stmHandle, int iCol);

    [DllImport ("sqlite3", EntryPoint = "sqlite3_column_int")]
    static private extern int sqlite3_column_int(IntPtr stmHandle, int iCol);

    [DllImport ("sqlite3", EntryPoint = "sqlite3_column_text")]
    static private extern IntPtr sqlite3_column_text(IntPtr stmHandle, int iCol);

    [DllImport ("sqlite3", EntryPoint = "sqlite3_column_double")]
    static private extern double sqlite3_column_double(IntPtr stmHandle, int iCol);

    [DllImport ("sqlite3", EntryPoint = "sqlite3_column_blob")]
    static private extern IntPtr sqlite3_column_blob(IntPtr stmHandle, int iCol);

    [DllImport ("sqlite3", EntryPoint = "sqlite3_column_bytes")]
    static private extern int sqlite3_column_bytes(IntPtr stmHandle, int iCol);


    public void Awake()
    {   
        dataBasePath = GetDataBasePath();
        Init();

        if (!isDownloadDB) {
            Open();
        }
        

    }

    public void SetDatabaseFilename(string dbFileName) {
        Close();
        dataBaseFileName = dbFileName;
        _masterPath = string.Empty;
        dataBasePath = GetDataBasePath();
    }

    public bool ExecuteNonQuery(string query)
    {
        if (isDebug) {
            Debug.Log("sql:" + query);
        }
        Open();
        if(!isOpen) return false;

        IntPtr stmHandle = Prepare(query);

        if(sqlite3_step(stmHandle) != SQLITE_DONE)
        {
            Debug.LogError("Could not execute SQL statement._" + Marshal.PtrToStringAnsi(sqlite3_errmsg(this.connection)) + ":" + query);
            Finalize(stmHandle);

            Close();
            return false;
        }

        Finalize(stmHandle);
        Close();
        return true;
    }


    public List<T> Select<T>(string sql) where T : new()
    {
        return this.ExecuteQuery<T>(sql);
    }

    public void Insert<T>(T model)
    {
        FieldInfo[] fi = model.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);

        StringBuilder fieldSb = new StringBuilder();

        StringBuilder valueSb = new StringBuilder();

        for (int i = 0; i < fi.Length; i++) {

            fieldSb.Append(fi[i].Name.Substring(1, fi[i].Name.IndexOf(">") - 1));
            fieldSb.Append(",");

            switch (Type.GetTypeCode(fi[i].FieldType)) {
                case TypeCode.String:
                    {
                        valueSb.Append("'");
                        string temp = (string)fi[i].GetValue(model);
                        if (temp!=null) {
                            valueSb.Append(temp.Replace("'","''"));
                        } else {
                            valueSb.Append(temp);
                        }

                        valueSb.Append("',");
                    }
                    break;
                case TypeCode.Boolean:
                    {
                        if ((bool)fi[i].GetValue(model)) {
                            valueSb.Append("1");
                        } else {
                            valueSb.Append("0");
                        }

                        valueSb.Append(",");
                    }
                    break;
                default:
                    {

                        valueSb.Append(Convert.ToString(fi[i].GetValue(model), CultureInfo.InvariantCulture));
                        valueSb.Append(",");
                    }
                    break;
            }

        }
        fieldSb = fieldSb.Remove(fieldSb.Length - 1, 1);
        valueSb = valueSb.Remove(valueSb.Length - 1, 1);

        string insertSql =
            "INSERT INTO " + model.GetType().Name + "(" + fieldSb.ToString() + ") values (" + valueSb.ToString() + ");";

        ExecuteNonQuery(insertSql);
    }

    public void UpdateRecord<T>(T model) {
        
        FieldInfo[] fi = model.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);

        string primaryKey = string.Empty;

        StringBuilder valueSb = new StringBuilder();

        for (int i = 0; i < fi.Length; i++) {
            TypeCode typeCode = Type.GetTypeCode(fi[i].FieldType);
            PrimaryKey primary = System.Attribute.GetCustomAttribute(model.GetType().GetProperty(fi[i].Name.Substring(1, fi[i].Name.IndexOf(">") - 1)), typeof(PrimaryKey)) as PrimaryKey;
            // as지우면 컴파일 에러 초기화함으로써 에러 잡아줌
            switch (typeCode) {
                case TypeCode.String:
                    {
                        
                        valueSb.Append(fi[i].Name.Substring(1, fi[i].Name.IndexOf(">") - 1) + " = '" + Convert.ToString(fi[i].GetValue(model)).Replace("'", "''") + "',");
                        if (primary!=null) {
                            primaryKey = " where " + fi[i].Name.Substring(1, fi[i].Name.IndexOf(">") - 1) + " = '" + Convert.ToString(fi[i].GetValue(model)).Replace("'", "''") + "'";
                        }
                        
                    }
                    break;
                case TypeCode.Boolean:
                    {
                        if ((bool)fi[i].GetValue(model)) {
                            valueSb.Append(fi[i].Name.Substring(1, fi[i].Name.IndexOf(">") - 1) + " = 1,");
                        } else {
                            valueSb.Append(fi[i].Name.Substring(1, fi[i].Name.IndexOf(">") - 1) + " = 0,");
                        }

                       
                    }
                    break;
                default:
                    {

                        valueSb.Append(fi[i].Name.Substring(1,fi[i].Name.IndexOf(">")-1) + " = " + Convert.ToString(fi[i].GetValue(model), CultureInfo.InvariantCulture) + ",");
                        if (primary!=null) {
                            primaryKey = " where " + fi[i].Name.Substring(1, fi[i].Name.IndexOf(">") - 1) + " = " + fi[i].GetValue(model);
                        }
                        
                    }
                    break;
            }

        }
        valueSb = valueSb.Remove(valueSb.Length - 1, 1);
        if (primaryKey == string.Empty) {
            Debug.LogError("UpdateRecord needs a PrimaryKey:" + model.GetType().Name);
            return;
        }

        string insertSql =
            "update " + model.GetType().Name + " set " + valueSb.ToString() + primaryKey + ";";

        ExecuteNonQuery(insertSql);
    }

    public void Delete<T>(T model) {
        FieldInfo[] fi = model.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);

        string primaryKey = string.Empty;
        for (int i = 0; i < fi.Length; i++) {
            var primary = Attribute.GetCustomAttribute(model.GetType().GetProperty(fi[i].Name.Substring(1, fi[i].Name.IndexOf(">") - 1)), typeof(PrimaryKey)) as PrimaryKey;
            if (primary!=null) {
                primaryKey = " where " + fi[i].Name.Substring(1, fi[i].Name.IndexOf(">") - 1) + " = " + (fi[i].FieldType == typeof(string) ? "'" + Convert.ToString(fi[i].GetValue(model)).Replace("'", "''") + "'" : fi[i].GetValue(model));
            }
        }
        if (primaryKey == string.Empty) {
            Debug.LogError("Delete needs a PrimaryKey:" + model.GetType().Name);
            return;
        }
        string deleteSql =
            "DELETE FROM " + model.GetType().Name + primaryKey;

        ExecuteNonQuery(deleteSql);
    }

    public bool ExistTable<T>() where T : new() {
        string check = "Select count(*) AS mycount From sqlite_master WHERE type='table' AND name='" + typeof(T).Name + "'";
        List<MyCount> count = Select<MyCount>(check);
        return count[0].mycount == 1;
    }

    public List<int> ExecuteSelectInt(string query)
    {
        if (isDebug) {
            Debug.LogError("sql:" + query);
        }
        Open();
        if(!isOpen) return null;

        IntPtr stmHandle = Prepare(query);

        List<int> result = new List<int>();

        while (sqlite3_step(stmHandle) == SQLITE_ROW)
        {
            int intValue = sqlite3_column_int(stmHandle, 0);
            result.Add(intValue);
        }

        Finalize(stmHandle);
        Close();

        return result;
    }

    public List<string> ExecuteSelectString(string query)
    {
        if (isDebug) {
            Debug.LogError("sql:" + query);
        }
        Open();
        if(!isOpen) return null;

        IntPtr stmHandle = Prepare(query);

        List<string> result = new List<string>();

        while (sqlite3_step(stmHandle) == SQLITE_ROW)
        {
            string stringValue = Marshal.PtrToStringAnsi(sqlite3_column_text(stmHandle, 0)); ;
            result.Add(stringValue);
        }

        Finalize(stmHandle);
        Close();

        return result;
    }
    public bool HasColumn<T>(string columnName) where T : new() {
        string query = "PRAGMA table_info(" + typeof(T).Name + ")";
        List<Info> db_filed = Select<Info>(query);
        foreach (var item in db_filed) {
            if (item.name == columnName) {
                return true;
            }
        }
        return false;
    }

    public int Count<T>(string whereStr = "") {
        string query = "Select count(*) AS mycount From " + typeof(T).Name + " " + whereStr;
        List<MyCount> mycount = Select<MyCount>(query);
        if (mycount.Count == 0) {
            return 0;
        }
        return mycount[0].mycount;
    }

    public void InsertAll<T>(List<T> list) {
        if (list.Count == 0) {
            return;
        }
        FieldInfo[] fi = list[0].GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);

        StringBuilder fieldSb = new StringBuilder();
        
        foreach (var item in fi) {
            fieldSb.Append(item.Name.Substring(1, item.Name.IndexOf(">") - 1));
            fieldSb.Append(",");
        }

        fieldSb = fieldSb.Remove(fieldSb.Length - 1, 1);
        ExecuteWithoutClose("BEGIN;");
        StringBuilder valuesSb = new StringBuilder();

        foreach (var model in list) {

            StringBuilder valueSb = new StringBuilder();

            for (int i = 0; i < fi.Length; i++) {

                switch (Type.GetTypeCode(fi[i].FieldType)) {
                    case TypeCode.String:
                        {
                            valueSb.Append("'");
                            string temp = (string)fi[i].GetValue(model);
                            if (temp != null) {
                                valueSb.Append(temp.Replace("'", "''"));
                            } else {
                                valueSb.Append(temp);
                            }

                            valueSb.Append("',");
                        }
                        break;
                    case TypeCode.Boolean:
                        {
                            if ((bool)fi[i].GetValue(model)) {
                                valueSb.Append("1");
                            } else {
                                valueSb.Append("0");
                            }

                            valueSb.Append(",");
                        }
                        break;
                    default:
                        {

                            valueSb.Append(Convert.ToString(fi[i].GetValue(model), CultureInfo.InvariantCulture));
                            valueSb.Append(",");
                        }
                        break;
                }

            }
            valueSb = valueSb.Remove(valueSb.Length - 1, 1);

            valuesSb.Append("(");
            valuesSb.Append(valueSb.ToString());
            valuesSb.Append("),");
            valuesSb = valuesSb.Remove(valuesSb.Length - 1, 1);


            if (!ExecuteWithoutClose("INSERT INTO " + list[0].GetType().Name + "(" + fieldSb.ToString() + ") values " + valuesSb.ToString() + ";")) {
                return;
            }
            valuesSb = new StringBuilder();
        }
        
        ExecuteNonQuery("COMMIT;");        
    }

    public void DeleteAll<T>() {
        string deleteSql =
        "DELETE FROM " + typeof(T).Name;

        ExecuteNonQuery(deleteSql);
    }

    public int SumField<T>(string fieldName, string whereStr = "") where T : class{
        string query = "Select sum(" + fieldName + ") AS mycount From " + typeof(T).Name + " " + whereStr;
        List<MyCount> mycount = Select<MyCount>(query);
        if (mycount.Count == 0) {
            return 0;
        }
        return mycount[0].mycount;
    }

    public void Put(object model) {
        if (HasRecord(model)) {
            UpdateRecord(model);
        } else {
            Insert(model);
        }
    }

    public void ShowColumn<T>() where T : new() {
        string query = "PRAGMA table_info(" + typeof(T).Name + ")";
        List<Info> db_filed = Select<Info>(query);
        foreach (var item in db_filed) {
            Debug.Log("info.name" + item.name + "type:" + item.type + ",notnull" + item.notnull + ",dflt_value" + item.dflt_value + ",pk" + item.pk);
        }
    }

    bool HasRecord(object model) {
        Open();
        FieldInfo[] fi = model.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
        string query = "Select * From " + model.GetType().Name ;
        for (int i = 0; i < fi.Length; i++) {
            PrimaryKey primary = Attribute.GetCustomAttribute(model.GetType().GetProperty(fi[i].Name.Substring(1, fi[i].Name.IndexOf(">") - 1)), typeof(PrimaryKey)) as PrimaryKey;
            if (primary != null) {
                TypeCode typeCode = Type.GetTypeCode(fi[i].FieldType);
                switch (typeCode) {
                    case TypeCode.String:
                        {
                            query = query + " where " + fi[i].Name.Substring(1, fi[i].Name.IndexOf(">") - 1) + " = '" + Convert.ToString(fi[i].GetValue(model)).Replace("'", "''") + "';";
                        }
                        break;
                    default: {
                            query = query + " where " + fi[i].Name.Substring(1, fi[i].Name.IndexOf(">") - 1) + " = " + fi[i].GetValue(model) + ";";
                        }
                        break;
                }
               
            }
        }
        IntPtr stmHandle = Prepare(query);
        bool returnValue = sqlite3_step(stmHandle) == SQLITE_ROW;
        Finalize(stmHandle);
        Close();
        return returnValue;
        
    }

    public bool ExecuteWithoutClose(string query) {
        if (isDebug) {
            Debug.Log("sql:" + query);
        }
        Open();
        if (!isOpen) return false;

        IntPtr stmHandle = Prepare(query);

        if (sqlite3_step(stmHandle) != SQLITE_DONE) {
            Debug.Log("queryerror:" + query);
            Debug.LogError("Could not execute SQL statement._" + Marshal.PtrToStringAnsi(sqlite3_errmsg(this.connection)));
            Finalize(stmHandle);


            Close();
            return false;
        }

        Finalize(stmHandle);

        return true;
    }
  
    List<T> ExecuteQuery<T>(string query) where T : new()
    {
        if (isDebug) {
            Debug.Log("sql:" + query);
        }
        Open();
        if(!isOpen) return null;

        IntPtr stmHandle = Prepare(query);

        // get column count
        int column = sqlite3_column_count (stmHandle);

        List<T> result = new List<T> ();

        #region 캐시메모리를 통한 fast화
        //field 캐싱
        FieldInfo[] fis = typeof(T).GetFields(BindingFlags.NonPublic | BindingFlags.Instance);

        Dictionary<string, FieldInfo> myDic = new Dictionary<string, FieldInfo> ();

        for (int i = 0; i < fis.Length; i++) {
            
           myDic.Add(fis[i].Name.Substring(1, fis[i].Name.IndexOf(">") - 1), fis [i]);
        }
        #endregion

        string[] columnNames = new string[column];
  
        for (int i = 0; i < column; i++) {
            string columnName = Marshal.PtrToStringAnsi (sqlite3_column_name (stmHandle, i));
            columnNames[i] = columnName;
        }

        while (sqlite3_step (stmHandle) == SQLITE_ROW) {
            
            T modelObj = new T ();
            
            for (int i = 0; i < column; i++) {

                if (!myDic.ContainsKey (columnNames[i])) {
                    continue;
                }
                FieldInfo myField = myDic [columnNames[i]];
                TypeCode fieldCode = Type.GetTypeCode (myField.FieldType);

                switch (fieldCode) {
                    case TypeCode.Boolean:
                    {
                        if(sqlite3_column_int(stmHandle, i)==1) {
                            myDic [columnNames[i]].SetValue (modelObj, true);
                        } else {
                            myDic [columnNames[i]].SetValue (modelObj, false);
                        }
                        
                    }
                    break;
                    case TypeCode.String:
                    {
                        string value = Marshal.PtrToStringAnsi (sqlite3_column_text (stmHandle, i));
                        myDic [columnNames[i]].SetValue (modelObj, value);
                    }
                    break;

                    case TypeCode.Int64:
                        {
                            long value = Convert.ToInt64(Marshal.PtrToStringAnsi (sqlite3_column_text (stmHandle, i)));
                            myDic [columnNames [i]].SetValue (modelObj, value);
                    }
                    break;
                    case TypeCode.Int16:
                    case TypeCode.Int32:
                        {
                            int value = sqlite3_column_int (stmHandle, i);
                            myDic [columnNames [i]].SetValue (modelObj, value);

                        }
                    break;
                    case TypeCode.Single:
                        {
                            float value = (float)sqlite3_column_double (stmHandle, i);
                            myDic [columnNames [i]].SetValue (modelObj, value);
                        }
                    break;
                    case TypeCode.Double:
                        {
                            double value = sqlite3_column_double (stmHandle, i);
                            myDic [columnNames [i]].SetValue (modelObj, value);
                        }
                    break; 
                    default:
                        {
                            Debug.LogError("this type code not supported:" + fieldCode.ToString());
                        }
                    break;
                }
                
            }

            result.Add (modelObj);
        }

        Finalize(stmHandle);
        Close();
        return result;
    }

    public List<string> ExecuteQueryString(string query, bool ignoreError = false)
    {
        if (isDebug) {
            Debug.Log("sql:" + query);
        }
        Open();
        if(!isOpen) return null;

        IntPtr stmHandle = Prepare(query, ignoreError);

        // get column count
        int column = sqlite3_column_count(stmHandle);

        List<string> result = new List<string>();

        string[] columnNames = new string[column];
        for (int i = 0; i < column; i++)
        {
            string columnName = Marshal.PtrToStringAnsi(sqlite3_column_name(stmHandle, i));
            columnNames[i] = columnName;
        }
        
        result.Add(BenchUtil.Join<string>(columnNames, " "));
        while (sqlite3_step(stmHandle) == SQLITE_ROW)
        {
            string row = string.Empty;
            for (int i = 0; i < column; i++)
            {
                row += (Marshal.PtrToStringAnsi(sqlite3_column_text(stmHandle, i)) + " ");
            }

            result.Add(row);
        }

        Finalize(stmHandle);

        Close();
        return result;
    }


    /// <summary>
    /// Create sqlite3 prepared statement to execute
    /// return handle of statement
    /// </summary>
    IntPtr Prepare(string query, bool ignoreError = false)
    {
        IntPtr stmHandle;

        if (sqlite3_prepare_v2 (this.connection, query, -1, out stmHandle, IntPtr.Zero) != SQLITE_OK) 
        {
            IntPtr errMsgPtr = sqlite3_errmsg(this.connection);
            if (!ignoreError)
            {
                Debug.LogError(Marshal.PtrToStringAnsi(errMsgPtr) + ":" + query);
            }
            return stmHandle;
        }

        return stmHandle;
    }

    void Finalize(IntPtr stmHandle)
    {
        if (sqlite3_finalize(stmHandle) != SQLITE_OK)
        {
            Debug.LogError("Could not finalize SQL statement.");
        }
    }

    public string GetDataBasePath()
    {
#if UNITY_EDITOR
        return masterPath;
#elif UNITY_STANDALONE_WIN
	    return masterPath;
#elif UNITY_ANDROID
        switch (this.androidPathSetting)
        {
            case EnumAndroidPathSetting.PersistentExternalIfpossible:
                if (CanUseSdcard())
                {
                    return GetPersistentExternal() + "/" + dataBaseFileName;
                }
                else
                {
                    return GetPersistentInternal() + "/" + dataBaseFileName;
                }
            case EnumAndroidPathSetting.PersistentInternal:
                return GetPersistentInternal() + "/" + dataBaseFileName;
            case EnumAndroidPathSetting.TemporaryCacheExternalIfpossible:
                if (CanUseSdcard())
                {
                    return GetCacheExternal() + "/" + dataBaseFileName;
                }
                else
                {
                    return GetCacheInternal() + "/" + dataBaseFileName;
                }
            case EnumAndroidPathSetting.TemporaryCacheInternal:
                return GetCacheInternal() + "/" + dataBaseFileName;
            default:
                Debug.LogError("pathError");
                return null;
        }
#elif UNITY_IPHONE
        switch(this.iosPathSetting)
        {
            case EnumiOSPathSetting.StreamingAssets:
                return masterPath;
            case EnumiOSPathSetting.PersistentDataPath:
                return Application.persistentDataPath + "/" + dataBaseFileName;
            case EnumiOSPathSetting.TemporaryCachePath:
                return Application.temporaryCachePath + "/" + dataBaseFileName;
            default:
                Debug.LogError("pathError");
                return null;
        }
#else
        return masterPath;
#endif
        
    }

    void Init ()
    {
#if UNITY_EDITOR
        if (!isDownloadDB) {
            if (!HasDatabaseFile()) {
                CopyDatabase();
                return;
            }
            switch (this.editorPathSetting) {
                case EnumiOSPathSetting.StreamingAssets:
                    CopyDatabase();
                    break;
                case EnumiOSPathSetting.PersistentDataPath:
                case EnumiOSPathSetting.TemporaryCachePath:
                    switch (this.refreshSetting) {
                        case EnumRefreshSetting.Always:
                            CopyDatabase();
                            break;
                        case EnumRefreshSetting.OnlyNotExist:
                            break;
                        default:
                            Debug.LogError("error refreshSetting");
                            break;
                    }


                    break;
            }
        }
        
       
        
#elif UNITY_STANDALONE_WIN
        //win에선 에셋폴더에 바로 접근하여 처리하므로 복사할필요 x
        
#elif UNITY_ANDROID
        if(!isDownloadDB) {
            if (!this.HasDatabaseFile()) {
                 
                this.CopyDatabase();

                return;
            }

            switch(this.refreshSetting) {
                case EnumRefreshSetting.Always:
                    this.CopyDatabase();
                    break;
                case EnumRefreshSetting.OnlyNotExist:
                    // 파일이 이미 있으므로 복사할 필요 x
                    break;
                default:
                    Debug.LogError("error refreshSetting");
                    break;
            }
        }
       
#elif UNITY_IPHONE
        if(!this.HasDatabaseFile()) {
            this.CopyDatabase();

            return;
        }

        switch(this.refreshSetting)
        {
            case EnumRefreshSetting.Always:
                this.CopyDatabase();
                break;
            case EnumRefreshSetting.OnlyNotExist:
                // 파일이 이미 있으므로 복사할 필요 x
                break;
            default:
                Debug.LogError("error refreshSetting");
                break;
        }

#endif
    }

    public void Open ()
    {
        if (isOpen) {
            return;
        }
        if (!this.HasDatabaseFile()) {
            Init();
        }
        
        if(sqlite3_open (dataBasePath, out connection) != SQLITE_OK) 
        {
            Debug.LogError("Could not open database file:" +dataBasePath);
            return;
        }

        isOpen = true;
    }

    public void Close ()
    {
        if(isOpen)
            sqlite3_close (connection);

        isOpen = false;
    }

    void OnDestroy ()
	{
		Close ();
	}
    
    bool CopyDatabase()
    {
        if(masterPath == dataBasePath) return true;
        WWW wwwDB = new WWW (masterPath);
        while (!wwwDB.isDone) ;

        
        if(string.IsNullOrEmpty(wwwDB.error))
        {
            File.WriteAllBytes (dataBasePath, wwwDB.bytes);
            Debug.LogError("DoneCopy");
            return true;
        }
        else
        {
            Debug.LogError("FailCopy");
            return false;
        }
    }

    bool HasDatabaseFile()
    {
        return File.Exists(dataBasePath);
    }

    bool isConnectionOpen {
        get;
        set;
    }

    public string masterPath {
        get {
            if(string.IsNullOrEmpty(_masterPath)){
                _masterPath = Path.Combine (Application.streamingAssetsPath, this.dataBaseFileName);
            }

            return _masterPath;
        }
    }

    #region ANDROID_PATH_UTIL_STRING
    public static bool CanUseSdcard()
    {
        if(Application.persistentDataPath == GetPersistentExternal())
            return true;
        
        return false;
    }

    public static string GetPersistentExternal()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                using (AndroidJavaObject dir = jo.Call<AndroidJavaObject>("getExternalFilesDir", null))
                {
                    return dir.Call<string>("getCanonicalPath");
                }
            }
        }
    }

    public static string GetPersistentInternal()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                using (AndroidJavaObject dir = jo.Call<AndroidJavaObject>("getFilesDir"))
                {
                    return dir.Call<string>("getCanonicalPath");
                }
            }
        }
    }

    public static string GetCacheInternal()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                using (AndroidJavaObject dir = jo.Call<AndroidJavaObject>("getCacheDir"))
                {
                    return dir.Call<string>("getCanonicalPath");
                }
            }
        }
    }

    public static string GetCacheExternal()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                using (AndroidJavaObject dir = jo.Call<AndroidJavaObject>("getExternalCacheDir"))
                {
                    return dir.Call<string>("getCanonicalPath");
                }
            }
        }
    }
    #endregion


}
