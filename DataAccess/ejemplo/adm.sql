-- Example data doing the accounting system's part: the one company it lists.
INSERT INTO admbasedir VALUES ('andes');
