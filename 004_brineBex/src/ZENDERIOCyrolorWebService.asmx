<%@ WebService Language="C#" Class="ZENDERIOCyrolorWebService" %>
