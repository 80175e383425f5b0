<%@ Application Codebehind="Global.asax.cs" Inherits="neweadproject.MvcApplication" Language="C#" %>
