/*
 * HTTP handler that stores posted files in binary columns of WebOA_News and answers with a JSON
 * list of what was saved. With an id of "" or "null", the first file inserts a new record and its
 * identity becomes the id for the remaining files. Otherwise each file fills the first empty set
 * of the ten File0..File9 slot columns on a record whose Addresser is the caller. The user name,
 * display name and size limit come from the Session "userData" dictionary, which must be present.
 * Files over the limit are skipped and listed in the error text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Data.SqlClient;

namespace WebOA.App.OA.News.Adm
{
    public class Upload : IHttpHandler, IReadOnlySessionState, IRequiresSessionState
    {
        public void ProcessRequest(HttpContext context)
        {
            HttpFileCollection uploadFiles = HttpContext.Current.Request.Files;
            if (uploadFiles.Count > 0)
            {
                //连接数据库
                SqlConnection conn = new SqlConnection(Lib.ConnWebOA);
                // One command is reused for every file: the file parameters are declared here and
                // reassigned per file, while @Addresser and @AddresserText are added once below.
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.Add("@File", SqlDbType.Image);
                cmd.Parameters.Add("@FileName", SqlDbType.NVarChar);
                cmd.Parameters.Add("@FileType", SqlDbType.NVarChar);
                cmd.Connection = conn;
                cmd.CommandTimeout = 600;
                try
                {
                    if (conn.State != System.Data.ConnectionState.Open)
                    {
                        conn.Open();
                    }

                    string outMessage = "";//提示信息
                    // A missing userData entry, or a missing "user", "name" or "size" key, makes
                    // the lines below throw.
                    Dictionary<string, string> userData = (Dictionary<string, string>)context.Session["userData"];
                    string id = context.Request.Form["id"]; //当前记录ID。为空表示新增记录
                    cmd.Parameters.AddWithValue("@Addresser", userData["user"]);
                    cmd.Parameters.AddWithValue("@AddresserText", userData["name"]);

                    DataRow row = null;
                    StringBuilder strFile = new StringBuilder();//返回客户端数据
                    for (int i = 0; i < uploadFiles.Count; i++)
                    {
                        HttpPostedFile upload = context.Request.Files[i];
                        // size is in megabytes, and an empty string means no limit. For example,
                        // "5" allows up to 5*1024*1024 = 5242880 bytes.
                        if (userData["size"] != "" && upload.ContentLength > (Convert.ToInt32(userData["size"]) * 1024 * 1024))
                        {
                            //文件大小超出限制
                            outMessage += "\\n" + upload.FileName;
                            continue;
                        }
                        byte[] AttachmentBytes = new byte[upload.ContentLength];
                        upload.InputStream.Read(AttachmentBytes, 0, upload.ContentLength);
                        // Path.GetFileName keeps only the final name, so a client path such as
                        // C:\docs\a.pdf is stored as a.pdf.
                        string upName = Path.GetFileName(upload.FileName);
                        //上传文件
                        cmd.Parameters["@File"].Value = AttachmentBytes;
                        cmd.Parameters["@FileName"].Value = upName;
                        cmd.Parameters["@FileType"].Value = upload.ContentType ?? "";
                        // After the first insert, id holds the new identity, so later files in the
                        // same request take the else branch and attach to that record.
                        if (id == "" || id == "null")
                        {
                            //新增记录,保存成新记录
                            cmd.CommandText = "INSERT INTO WebOA_News (Addresser,AddresserText,File0,File0Name,File0Type,File0Size) VALUES(@Addresser,@AddresserText,@File,@FileName,@FileType," + upload.ContentLength + "); SELECT SCOPE_IDENTITY()";
                            // SCOPE_IDENTITY() returns the Id generated by this INSERT batch; the
                            // entry reports fid 0 because the file went into File0.
                            id = cmd.ExecuteScalar().ToString();
                            strFile.Append(((strFile.Length == 0 ? "" : ",") + "{\"id\":\"" + id + "\",\"fid\":\"0\",\"fileName\":\"" + Web.Lib.FmtJson(upName) + "\",\"fileSize\":\"" + Web.Lib.MaxUnit(upload.ContentLength) + "\"}"));
                        }
                        else
                        {
                            //尝试添加新附件
                            if (row == null)
                            {
                                // Slot names are read once per request and then kept current in
                                // memory. The Addresser condition makes the lookup return null for
                                // another user's record.
                                row = Lib.GetFields("WebOA_News", "File0Name,File1Name,File2Name,File3Name,File4Name,File5Name,File6Name,File7Name,File8Name,File9Name", "id = " + Convert.ToInt64(id) + " AND Addresser = @Addresser", Lib.Param("@Addresser", userData["user"]));
                                if (row == null)
                                {
                                    //不是本人的记录
                                    context.Response.Write("{\"data\":[], \"error\":\"该信息不存在（数据可能过期了）！\"}");
                                    return;
                                }
                            }
                            int k = 0;
                            // Finds the first slot, 0 through 9, whose name is empty; k ends at 10
                            // when all are taken.
                            for (; k <= 9; k++)
                            {
                                if (string.IsNullOrEmpty(row["File" + k + "Name"].ToString()))
                                {
                                    // The slot number is spliced into the column names, so k = 3
                                    // updates File3, File3Name, File3Type and File3Size.
                                    cmd.CommandText = "UPDATE WebOA_News SET File" + k + " = @File,File" + k + "Name = @FileName,File" + k + "Type = @FileType,File" + k + "Size = '" + upload.ContentLength + "' WHERE id = " + Convert.ToInt64(id);
                                    cmd.ExecuteScalar();
                                    // Marking the slot in the cached row makes the next file in
                                    // this request pick the next free slot.
                                    row["File" + k + "Name"] = upload.FileName; //允许添加多个附件
                                    strFile.Append(((strFile.Length == 0 ? "" : ",") + "{\"id\":\"" + id + "\",\"fid\":" + k + ",\"fileName\":\"" + Web.Lib.FmtJson(upName) + "\",\"fileSize\":\"" + Web.Lib.MaxUnit(upload.ContentLength) + "\"}"));
                                    break;
                                }
                            }
                            // With all ten slots full the loop stops, so the remaining files are
                            // neither stored nor reported.
                            if (k == 10)
                            {
                                //已无空间保存附件
                                break;
                            }
                        }
                    }


                    // Oversize names take precedence. The ten-attachment message appears only when
                    // nothing was stored and nothing was oversized.
                    if (outMessage != "")
                    {
                        //存在大小超出限制的文件
                        outMessage = "下列附件大小超出" + userData["size"] + "M限制，上传失败！\\n" + outMessage;
                    }
                    else if (strFile.Length == 0)
                    {
                        //上传失败
                        outMessage = "附件上传失败：最多只能上传10个附件！";
                    }
                    // The error text is written without JSON escaping; its \n sequences were
                    // already added as escaped text.
                    context.Response.Write("{\"data\":[" + strFile + "], \"error\":\"" + outMessage + "\"}");

                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    // Cleanup runs whether the request succeeds, returns early or throws.
                    cmd.Dispose();
                    conn.Close();
                    conn.Dispose();
                }
            }

        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
