<?xml version="1.0" encoding="utf-8"?>
<PRJHEADER version="9" name="DEMO" startpage="MAIN" mode="0" />
