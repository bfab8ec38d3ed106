-- pubs for the SQL Server stand-in: the authors table alone, made up.
create table authors (au_id, au_lname, au_fname);
insert into authors values ('101-11-1001', 'Abbott', 'Ann'), ('202-22-2002', 'Baker', 'Ben'),
    ('303-33-3003', 'Carver', 'Cora');
