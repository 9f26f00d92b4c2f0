-- precast slab database (pc_slab.db) of the wall and precast test project; FlrNo is the model floor ID (10 = floor 1)
CREATE TABLE tblRevitPrecastSlabDef(ID, FlrNo, bIsDoublt, strName, strJFName, nMarkLen, nRealLen, nRealWeight, nBanOff,
  nJFWidth, nPcThick, nStThick, strBarX, strBarY);
INSERT INTO tblRevitPrecastSlabDef VALUES (1, 10, 0, 'DBS1', 'JF1', 3000, 2980, 1200, 10, 300, 60, 70, 'C8@200', 'C6@200'),
  (2, 20, 0, 'DBS2', 'JF2', 3000, 2980, 1200, 10, 300, 60, 70, 'C8@200', 'C6@200');
CREATE TABLE tblRevitPrecastSlabLay(ID, FlrNo, nDefID, bDelegate, nRoomIdx, strRoomName, LineStart, LineEnd, LineJF, dBeamBn REAL,
  dBeamBp REAL, bFirst, nStartBeamDis, bEnd, nEndBeamDis, arrHoles BLOB);
INSERT INTO tblRevitPrecastSlabLay VALUES (1, 10, 1, 1, 0, 'R1', '0,0,0,2400', '3000,0,3000,2400', '1500,0,1500,2400', 200, 200,
  1, 10, 1, 10, X'00007A4400007A44000000000000964400007A4400000000');
CREATE TABLE tblRevitPcSlabCntRoom(ID, FlrNo, nLen, nWidth, bIsDoublt);
INSERT INTO tblRevitPcSlabCntRoom VALUES (1, 10, 3000, 2400, 0);
CREATE TABLE tblRevitPcSlabRoom(ID, FlrNo, nCntRoomID, bDelegate, CornerX TEXT, CornerY TEXT, dAng REAL, OwnerPs TEXT);
INSERT INTO tblRevitPcSlabRoom VALUES (1, 10, 1, 1, '0,3000,3000,0', '0,0,2400,2400', 0, '1');
CREATE TABLE tblRevitPcSlabRebar(ID, FlrNo, nSlabID, nKind, Poly BLOB, BarSpec REAL);
INSERT INTO tblRevitPcSlabRebar VALUES (1, 10, 1, 0, X'0000C8420000C8420000F041004035450000C8420000F041', 8);
