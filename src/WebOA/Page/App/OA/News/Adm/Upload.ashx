<%@ WebHandler Language="C#" Class="WebOA.App.OA.News.Adm.Upload" %>
