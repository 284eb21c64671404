<%@ Application Codebehind="Global.asax.cs" Inherits="free.Global" %>
