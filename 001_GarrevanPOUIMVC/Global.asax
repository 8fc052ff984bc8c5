<%@ Application Codebehind="Global.asax.cs" Inherits="Garrevan.PO.UI.MVC.MvcApplication" Language="C#" %>
