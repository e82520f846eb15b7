<%@ Application Inherits="CustomerAccess.WebApi.WebApiApplication" Language="C#" %>
