using System;
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;
#if UNITY_WP8||UNITY_WSA
#endif

namespace NCMB{
	/// <summary>
	/// 内部通信に利用するコールバックメソッド
	/// </summary>
	delegate void HttpClientCallback(int statusCode,string responseData,NCMBException e);

        /// <summary>
        /// 内部通信に利用するコールバックメソッド
        /// ファイルをByteデータで送信
        /// </summary>
        delegate void HttpClientFileDataCallback(int statusCode, byte[] responseData, NCMBException e);

	/// <summary>
	/// 通信完了時のコールバック。通信失敗時の原因はNCMBExceptionオブジェクトから取得できる。
	/// </summary>
	public delegate void NCMBCallback(NCMBException error);

	/// <summary>
	/// 件数取得完了のコールバック。
	/// </summary>
	public delegate void NCMBCountCallback(int count,NCMBException error);

	/// <summary>
	/// スクリプト実行完了時のコールバック
	/// </summary>
	public delegate void NCMBExecuteScriptCallback(Byte[] data,NCMBException error);

	/// <summary>
	/// 取得完了時のコールバック。取得成功時はobj引数に値が格納される
	/// </summary>
	public delegate void NCMBGetCallback<T>(T obj,NCMBException error);

	/// <summary>
	/// ファイル取得完了時のコールバック
	/// </summary>
	public delegate void NCMBGetFileCallback(Byte[] data,NCMBException error);
        
	/// <summary>
	/// 検索完了時のコールバック。検索成功時はobjects引数にリストが格納される
	/// </summary>
	public delegate void NCMBQueryCallback<T>(List<T> objects,NCMBException error);
}

namespace NCMB.Internal{

        /// <summary>
	/// コネクションタイプ
        /// </summary>
	enum ConnectType{
                GET,
                POST,
                PUT,
                DELETE
	};

        /// <summary>
	/// オブジェクトに対する操作を表すオブジェクト
        /// </summary>
	interface INCMBFieldOperation{
                object Encode ();

                INCMBFieldOperation MergeWithPrevious (INCMBFieldOperation previous);

                object Apply (object oldValue, NCMBObject obj, string key);
	}
}
