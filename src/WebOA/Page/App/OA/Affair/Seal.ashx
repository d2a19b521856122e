<%@ WebHandler Language="C#" Class="WebOA.App.OA.Affair.Seal" %>
