CREATE TABLE tblJCBar3d(ID INTEGER, nOwnerID INTEGER, nKind INTEGER, PolyX TEXT, PolyY TEXT, PolyZ TEXT, BarSpec TEXT);
INSERT INTO tblJCBar3d VALUES(1, 5, 1, '0,1000,', '0,0,', '-50,-50,', 'C14');
INSERT INTO tblJCBar3d VALUES(2, 6, 2, '0,0,500,', '0,800,800,', '0,0,0,', 'C16');
INSERT INTO tblJCBar3d VALUES(3, 6, 3, '0,1,', '0,0,', '0,0,', 'C16');
INSERT INTO tblJCBar3d VALUES(4, 9, 0, '0,1,', '0,0,', '0,0,', 'C20');
INSERT INTO tblJCBar3d VALUES(5, 8, 6, '0.5,1,', '0,0,', '0,0,', 'C12');
INSERT INTO tblJCBar3d VALUES(6, 8, 9, '0,1,', '0,0,', '0,0,', 'C12');
