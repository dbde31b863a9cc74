<%@ Application Codebehind="Global.asax.cs" Inherits="Tarjetas.WebApiApplication" Language="C#" %>
