<%@ Application Language="C#" Inherits="eTimeMate.Web.Global" %>
